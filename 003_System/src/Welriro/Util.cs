using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Welriro
{
    public static class Util
    {
        /// <summary>
        /// Gets or sets this machine's address, as the last RequestIp found it.
        /// </summary>
        public static string ClientIP { get; set; }

        /// <summary>
        /// Occurs on a worker thread when RequestIp has found an address.
        /// </summary>
        public static event EventHandler<IpUpdatedEventArgs> IpUpdated;

        /// <summary>
        /// Looks up this machine's own addresses on a worker thread and takes the first of the
        /// given IP version (4 or 6). Nothing is raised when there is none.
        /// </summary>
        public static void RequestIp(int version)
        {
            AddressFamily family = version == 6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
            Thread worker = new Thread(delegate()
            {
                IPAddress[] addresses;
                try
                {
                    addresses = Dns.GetHostAddresses(Dns.GetHostName());
                }
                catch (SocketException)
                {
                    // A host name that does not resolve gives no address.
                    return;
                }
                foreach (IPAddress address in addresses)
                {
                    if (address.AddressFamily != family)
                        continue;
                    ClientIP = address.ToString();
                    EventHandler<IpUpdatedEventArgs> handler = IpUpdated;
                    if (handler != null)
                        handler(null, new IpUpdatedEventArgs(ClientIP));
                    return;
                }
            });
            worker.IsBackground = true;
            worker.Start();
        }
    }
}
