using System;

namespace Welriro.Advertising
{
    /// <summary>
    /// Carries a received text banner
    /// </summary>
    public class AdvertisingTextEventArgs : EventArgs
    {
        public AdvertisingTextEventArgs(TextBanner banner)
        {
            this.Banner = banner;
        }

        public TextBanner Banner { get; private set; }
    }
}
