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
        }

        /// <summary>
        /// Sends count echoes, interval ms apart; Connected is true when any was answered.
        /// </summary>
        public static PingResult PingHost(string host, int timeout = 1000, int count = 1, int interval = 100)
        {
            PingResult result = new PingResult();
            using (Ping ping = new Ping())
            {
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        PingReply reply = ping.Send(host, timeout);
                        if (reply != null && reply.Status == IPStatus.Success)
                        {
                            result.Connected = true;
                        }
                    }
                    catch (Exception e)
                    {
                        DebugHelper.WriteException(e, "Exception");
                    }
                    if (i + 1 < count)
                    {
                        Thread.Sleep(interval);
                    }
                }
            }
            return result;
        }
    }
}
