using System;
using System.Drawing;
using System.Windows.Forms;

namespace Welriro.Advertising
{
    /// <summary>
    /// A panel that shows the last banner given to ShowBanner, PaddingTop pixels below its top
    /// edge. It stays hidden until the first banner comes.
    /// </summary>
    public class AdPanel : Panel
    {
        private ImageBanner imageBanner;
        private TextBanner textBanner;

        /// <summary>
        /// Gets or sets the space above the banner, in pixels.
        /// </summary>
        public int PaddingTop { get; set; }

        /// <summary>
        /// Banners arrive from worker threads through Invoke, which runs on the thread that owns
        /// the panel only once the panel's handle exists. The panel stays hidden until then, so
        /// its handle is made together with its parent's.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (this.Parent != null)
                this.Parent.HandleCreated += delegate { if (!this.IsHandleCreated) this.CreateHandle(); };
        }

        /// <summary>
        /// Shows an image banner in place of the current one.
        /// </summary>
        public void ShowBanner(ImageBanner imgBanner)
        {
            this.imageBanner = imgBanner;
            this.textBanner = null;
            this.Visible = true;
            this.Invalidate();
        }

        /// <summary>
        /// Shows a text banner in place of the current one.
        /// </summary>
        public void ShowBanner(TextBanner txtBanner)
        {
            this.textBanner = txtBanner;
            this.imageBanner = null;
            this.Visible = true;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (imageBanner != null)
                e.Graphics.DrawImage(imageBanner.Image, 0, PaddingTop);
            else if (textBanner != null)
            {
                using (Brush brush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(textBanner.Text, this.Font, brush, 0, PaddingTop);
            }
        }
    }
}
