// Stand-in for a network code reader (association scanner PmScanner, hand scanner PmSCA, over TCP): a local server that sends each code it is given to every connected client, ended by CR LF.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Devices
{
    public sealed class ScannerPeer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public int Port { get; }

        /// <summary>
        /// Clients connected so far.
        /// </summary>
        public int Connected
        {
            get
            {
                lock (clients)
                {
                    return clients.Count;
                }
            }
        }

        /// <summary>
        /// Listens on 127.0.0.1; port 0 takes a free one (see Port).
        /// </summary>
        public ScannerPeer(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptJob) { IsBackground = true }.Start();
        }

        private void AcceptJob()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Sends one code, as a reader does after a read.
        /// </summary>
        public void Send(string code)
        {
            byte[] data = Encoding.UTF8.GetBytes(code + "\r\n");
            lock (clients)
            {
                foreach (TcpClient client in clients.ToArray())
                {
                    try
                    {
                        client.GetStream().Write(data, 0, data.Length);
                    }
                    catch (Exception)
                    {
                        clients.Remove(client);
                    }
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
        }
    }
}
