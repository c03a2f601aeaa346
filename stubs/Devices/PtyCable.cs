// Stand-in for the serial cable to a device: a pty pair made by Debian's socat, one end linked as the port name (e.g. COM7) that mono opens in the working folder, the other as the device end.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Devices
{
    public sealed class PtyCable : IDisposable
    {
        private readonly Process socat;

        /// <summary>
        /// The PC end, e.g. folder/COM7.
        /// </summary>
        public string PortPath { get; }

        /// <summary>
        /// The device end, e.g. folder/board.
        /// </summary>
        public string DevicePath { get; }

        public PtyCable(string folder, string portName, string deviceName = "board")
        {
            PortPath = Path.Combine(folder, portName);
            DevicePath = Path.Combine(folder, deviceName);
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={PortPath} pty,raw,echo=0,link={DevicePath}")
            {
                UseShellExecute = false
            });
            if (!SpinWait.SpinUntil(() => File.Exists(PortPath) && File.Exists(DevicePath), 5000))
            {
                Dispose();
                throw new IOException("socat made no pty pair at " + PortPath);
            }
        }

        public void Dispose()
        {
            if (!socat.HasExited)
            {
                socat.Kill();
            }
            socat.WaitForExit();
        }
    }
}
