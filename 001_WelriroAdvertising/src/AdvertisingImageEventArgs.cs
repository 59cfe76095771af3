using System;

namespace Welriro.Advertising
{
    /// <summary>
    /// Carries a received image banner
    /// </summary>
    public class AdvertisingImageEventArgs : EventArgs
    {
        public AdvertisingImageEventArgs(ImageBanner banner)
        {
            this.Banner = banner;
        }

        public ImageBanner Banner { get; private set; }
    }
}
