// Stand-in for SmartNet.Scanner (the maker's code reader driver): reads codes line by line from a serial port or a TCP peer.
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmartNet
{
    public class Scanner
    {
        public delegate void ReceiveEventHandler(string data);

        /// <summary>
        /// One code, without its line end, while the job runs.
        /// </summary>
        public event ReceiveEventHandler ReceiveEvent;

        /// <summary>
        /// Every code read, working or not.
        /// </summary>
        public event ReceiveEventHandler DataArrivedEvent;

        private SerialPort serialPort;
        private TcpClient tcpClient;
        private Stream stream;
        private Thread thRead;
        private volatile bool closing;

        public string Message { get; set; } = "";

        public bool Working { get; set; }

        /// <summary>
        /// Opens COM{port} at the given baud rate.
        /// </summary>
        public bool OpenConnect(int port, int baudRate)
        {
            try
            {
                serialPort = new SerialPort("COM" + port, baudRate, Parity.None, 8, StopBits.One);
                serialPort.Open();
                stream = serialPort.BaseStream;
                return StartReading();
            }
            catch (Exception e)
            {
                Message = "串口COM" + port + "打开失败:" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Connects to the reader at ip:port.
        /// </summary>
        public bool OpenConnect(string ip, int port)
        {
            try
            {
                tcpClient = new TcpClient();
                if (!tcpClient.ConnectAsync(ip, port).Wait(3000))
                {
                    tcpClient.Close();
                    Message = $"连接{ip}:{port}超时";
                    return false;
                }
                stream = tcpClient.GetStream();
                return StartReading();
            }
            catch (Exception e)
            {
                Message = $"连接{ip}:{port}失败:" + (e.InnerException ?? e).Message;
                return false;
            }
        }

        private bool StartReading()
        {
            closing = false;
            Message = "";
            thRead = new Thread(ReadJob) { IsBackground = true };
            thRead.Start();
            return true;
        }

        private void ReadJob()
        {
            byte[] buffer = new byte[1024];
            StringBuilder line = new StringBuilder();
            try
            {
                while (!closing)
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (n <= 0)
                    {
                        break;
                    }
                    foreach (char c in Encoding.UTF8.GetString(buffer, 0, n))
                    {
                        if (c == '\r' || c == '\n')
                        {
                            if (line.Length > 0)
                            {
                                string data = line.ToString();
                                line.Clear();
                                DataArrivedEvent?.Invoke(data);
                                if (Working)
                                {
                                    ReceiveEvent?.Invoke(data);
                                }
                            }
                        }
                        else
                        {
                            line.Append(c);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (!closing)
                {
                    Message = e.Message;
                    DebugHelper.WriteException(e, "Exception");
                }
            }
        }

        public void StartJob()
        {
            Working = true;
        }

        public void StopJob()
        {
            Working = false;
        }

        public void CloseConnect()
        {
            closing = true;
            Working = false;
            try
            {
                serialPort?.Close();
                tcpClient?.Close();
            }
            catch (Exception e)
            {
                DebugHelper.WriteException(e, "Exception");
            }
            if (thRead != null && thRead != Thread.CurrentThread)
            {
                thRead.Join(1000);
            }
        }
    }
}
