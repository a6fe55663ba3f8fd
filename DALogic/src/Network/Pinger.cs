/*
 * ICMP ping with a short timeout; false on any failure.
 */
using System.Net.NetworkInformation;

namespace DALogic.Network
{
    public static class Pinger
    {
        public static bool PingHost(string host)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    return ping.Send(host, 2000).Status == IPStatus.Success;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
