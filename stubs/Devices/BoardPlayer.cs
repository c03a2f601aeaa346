// Stand-in for the IO board (SmartBoardCard's peer, settings PmSBC): plays the board on the device end of the serial cable and keeps every frame it was sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Devices
{
    /// <summary>
    /// Frames are STX 0x02, address, command, ETX 0x03, or STX, address, key, four ASCII hex
    /// digits, ETX for a parameter. Address 0 sets the board's address. The board answers a query
    /// (0x09) and an address set with its address byte, and Passed, Failed and FullBox with 26, 27
    /// and 28; Send gives any other byte (29 asks the PC to fetch the alarm).
    /// </summary>
    public sealed class BoardPlayer : IDisposable
    {
        public static readonly Dictionary<byte, string> CommandNames = new Dictionary<byte, string>
        {
            { 161, "RunSoft" },
            { 162, "EndSoft" },
            { 177, "Passed" },
            { 178, "Failed" },
            { 191, "FullBox" },
            { 221, "CallTips" },
            { 222, "SoftAlarm" },
            { 223, "SoftReset" }
        };

        private static readonly Dictionary<string, byte> Replies = new Dictionary<string, byte>
        {
            { "Passed", 26 },
            { "Failed", 27 },
            { "FullBox", 28 }
        };

        private readonly FileStream input;
        private readonly FileStream output;
        private readonly List<string> received = new List<string>();
        private readonly Thread reader;
        private volatile bool closing;

        /// <summary>
        /// Each frame as it is recorded, e.g. "SetAddress 85", "Query", "RunSoft", "Parameter 231=12".
        /// </summary>
        public event Action<string> FrameReceived;

        public byte Address { get; private set; }

        /// <summary>
        /// Every frame received so far, oldest first.
        /// </summary>
        public string[] Received
        {
            get
            {
                lock (received)
                {
                    return received.ToArray();
                }
            }
        }

        public BoardPlayer(string devicePath, byte address = 0x55)
        {
            Address = address;
            input = new FileStream(devicePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(devicePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            reader = new Thread(ReadJob) { IsBackground = true };
            reader.Start();
        }

        /// <summary>
        /// Sends one byte to the PC as the board would (26 pass, 27 fail, 28 full, 29 alarm).
        /// </summary>
        public void Send(byte code)
        {
            lock (output)
            {
                output.WriteByte(code);
                output.Flush();
            }
        }

        private void ReadJob()
        {
            byte[] buffer = new byte[64];
            List<byte> frame = new List<byte>();
            try
            {
                while (!closing)
                {
                    int n = input.Read(buffer, 0, buffer.Length);
                    if (n <= 0)
                    {
                        break;
                    }
                    for (int i = 0; i < n; i++)
                    {
                        if (frame.Count == 0 && buffer[i] != 0x02)
                        {
                            Record("Noise " + buffer[i]);
                            continue;
                        }
                        frame.Add(buffer[i]);
                        if ((frame.Count == 4 && frame[3] == 0x03) || frame.Count == 8)
                        {
                            Handle(frame.ToArray());
                            frame.Clear();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (!closing)
                {
                    Record("Closed " + e.Message);
                }
            }
        }

        private void Handle(byte[] frame)
        {
            if (frame[frame.Length - 1] != 0x03)
            {
                Record("Bad " + BitConverter.ToString(frame));
            }
            else if (frame[1] == 0)
            {
                Address = frame[2];
                Record("SetAddress " + Address);
                Send(Address);
            }
            else if (frame[1] != Address)
            {
                Record("Other " + BitConverter.ToString(frame));
            }
            else if (frame.Length == 8)
            {
                Record($"Parameter {frame[2]}={Convert.ToInt32(Encoding.ASCII.GetString(frame, 3, 4), 16)}");
            }
            else if (frame[2] == 0x09)
            {
                Record("Query");
                Send(Address);
            }
            else if (CommandNames.TryGetValue(frame[2], out string name))
            {
                Record(name);
                if (Replies.TryGetValue(name, out byte reply))
                {
                    Send(reply);
                }
            }
            else
            {
                Record("Unknown " + BitConverter.ToString(frame));
            }
        }

        private void Record(string text)
        {
            lock (received)
            {
                received.Add(text);
            }
            FrameReceived?.Invoke(text);
        }

        public void Dispose()
        {
            closing = true;
            input.Dispose();
            output.Dispose();
        }
    }
}
