// Stand-in for SmartNet.PingHelper (the maker's connectivity check): ICMP echo through System.Net.NetworkInformation.
using System;
using System.Net.NetworkInformation;
using System.Threading;

namespace SmartNet
{
    public static class PingHelper
    {
        public class PingResult
        {
            public bool Connected { get; set; }

            public int Succeeded { get; set; }

            public int Failed { get; set; }

            public long AverageTime { get; set; }
        }

        /// <summary>
        /// Sends count echoes, interval ms apart; Connected is true when any was answered.
        /// </summary>
        public static PingResult PingHost(string host, int timeout = 1000, int count = 1, int interval = 100)
        {
            PingResult result = new PingResult();
            long total = 0;
            using (Ping ping = new Ping())
            {
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        PingReply reply = ping.Send(host, timeout);
                        if (reply != null && reply.Status == IPStatus.Success)
                        {
                            result.Succeeded++;
                            total += reply.RoundtripTime;
                        }
                        else
                        {
                            result.Failed++;
                        }
                    }
                    catch (Exception e)
                    {
                        result.Failed++;
                        DebugHelper.WriteException(e, "Exception");
                    }
                    if (i + 1 < count)
                    {
                        Thread.Sleep(interval);
                    }
                }
            }
            result.Connected = result.Succeeded > 0;
            result.AverageTime = result.Succeeded > 0 ? total / result.Succeeded : 0;
            return result;
        }
    }
}
