// Command line for the device stand-ins: plays the IO board on a socat pty pair, or serves scanner codes over TCP.
using System;
using System.IO;

namespace Devices
{
    public static class Program
    {
        /// <summary>
        /// Devices.exe board FOLDER [COM7] [LOGFILE]: links FOLDER/COM7 (the PC end) and FOLDER/board,
        /// plays the board and prints each frame; a number typed sends that byte (26 pass, 27 fail,
        /// 28 full, 29 alarm).
        /// Devices.exe scanner PORT: each line typed is sent as one code.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "board")
            {
                string log = args.Length > 3 ? args[3] : null;
                using (PtyCable cable = new PtyCable(args[1], args.Length > 2 ? args[2] : "COM7"))
                using (BoardPlayer board = new BoardPlayer(cable.DevicePath))
                {
                    board.FrameReceived += text =>
                    {
                        Console.WriteLine(text);
                        if (log != null)
                        {
                            File.AppendAllText(log, DateTime.Now.ToString("HH:mm:ss.fff ") + text + Environment.NewLine);
                        }
                    };
                    Console.WriteLine("board on " + cable.PortPath);
                    string line;
                    while ((line = Console.ReadLine()) != null)
                    {
                        if (byte.TryParse(line.Trim(), out byte code))
                        {
                            board.Send(code);
                        }
                    }
                }
                return 0;
            }
            if (args.Length >= 2 && args[0] == "scanner")
            {
                using (ScannerPeer scanner = new ScannerPeer(int.Parse(args[1])))
                {
                    Console.WriteLine("scanner on 127.0.0.1:" + scanner.Port);
                    string line;
                    while ((line = Console.ReadLine()) != null)
                    {
                        scanner.Send(line);
                    }
                }
                return 0;
            }
            Console.Error.WriteLine("Devices.exe board FOLDER [COM7] [LOGFILE] | Devices.exe scanner PORT");
            return 1;
        }
    }
}
