// Stand-in for the ad network, which can't be reached here. It answers each request on a worker
// thread with a plain banner image that shows the AppId it was asked with; no network is called.
using System;
using System.Drawing;
using System.Threading;

namespace Welriro.Advertising
{
    /// <summary>
    /// Stand-in for the ad network client.
    /// </summary>
    public static class Advertising
    {
        private static readonly object sync = new object();
        // Raised on CancelAll; a request answers only while it is still the one it started with.
        private static int generation;

        public static string AppId { get; set; }

        public static event EventHandler<AdvertisingImageEventArgs> ImageBannerReceived;

        /// <summary>
        /// Asks for an image banner. ImageBannerReceived brings it, on a worker thread.
        /// </summary>
        public static void GetImageBannerAsync()
        {
            int requested;
            string appId;
            lock (sync)
            {
                requested = generation;
                appId = AppId;
            }
            Thread worker = new Thread(delegate()
            {
                Bitmap image = new Bitmap(240, 30);
                using (Graphics g = Graphics.FromImage(image))
                using (Font font = new Font("Tahoma", 9, FontStyle.Regular))
                {
                    g.Clear(Color.DimGray);
                    g.DrawString("Ad: " + appId, font, Brushes.White, 4, 8);
                }
                EventHandler<AdvertisingImageEventArgs> handler;
                lock (sync)
                {
                    if (requested != generation)
                        return;
                    handler = ImageBannerReceived;
                }
                if (handler != null)
                    handler(null, new AdvertisingImageEventArgs(new ImageBanner(image)));
            });
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// Drops every request still pending; none of them raises ImageBannerReceived.
        /// </summary>
        public static void CancelAll()
        {
            lock (sync)
                generation++;
        }
    }
}
