using System;

namespace Welriro
{
    /// <summary>
    /// Carries the address found by Util.RequestIp.
    /// </summary>
    public class IpUpdatedEventArgs : EventArgs
    {
        public IpUpdatedEventArgs(string address)
        {
            this.Address = address;
        }

        public string Address { get; private set; }
    }
}
