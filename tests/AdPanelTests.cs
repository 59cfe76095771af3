/*
 * Checks that AdPanel draws an image banner from PaddingTop down and that a later text banner
 * replaces it. The panel is rendered into a bitmap and its pixels are read.
 */
using System.Drawing;
using System.Windows.Forms;
using Welriro.Advertising;
using Xunit;

namespace NineteenTouch.Tests
{
    public class AdPanelTests
    {
        private static Bitmap Draw(Control control)
        {
            // The bitmap has the control's full size, so its pixel coordinates match the panel's
            // own.
            Bitmap shot = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(shot, new Rectangle(0, 0, control.Width, control.Height));
            return shot;
        }

        [Fact]
        public void ShowsAnImageBannerAndATextBannerBelowPaddingTop()
        {
            Ui.Run(delegate
            {
                Form form = new Form();
                AdPanel panel = new AdPanel();
                panel.Dock = DockStyle.Bottom;
                panel.Visible = false;
                panel.BackColor = Color.Black;
                panel.ForeColor = Color.White;
                panel.PaddingTop = 5;
                form.Controls.Add(panel);
                // Showing the form makes its handle, and through AdPanel.OnParentChanged this also
                // makes the handle of the panel, which is still hidden.
                form.Show();

                Bitmap image = new Bitmap(20, 10);
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Red);
                panel.ShowBanner(new ImageBanner(image));
                Assert.True(panel.Visible);
                Bitmap shot = Draw(panel);
                // The 20×10 red image is drawn at y = PaddingTop = 5, so row 5 is red and row 4
                // above it keeps the black background.
                Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(0, 5).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(0, 4).ToArgb());

                panel.ShowBanner(new TextBanner("WWWW"));
                shot = Draw(panel);
                // The red is gone, so the text banner replaced the image. No light pixel in rows 0
                // to 4 and at least one in rows 5 to 24 place the white text below PaddingTop.
                Assert.NotEqual(Color.Red.ToArgb(), shot.GetPixel(0, 5).ToArgb());
                Assert.False(Lit(shot, 0, 5));
                Assert.True(Lit(shot, 5, 25));
            });
        }

        /// <summary>
        /// Whether a pixel between the rows top and bottom is drawn in a light colour.
        /// </summary>
        private static bool Lit(Bitmap shot, int top, int bottom)
        {
            // Reads columns 0 to 59 of rows top to bottom − 1, so the panel must be at least 60
            // wide and bottom tall. White has brightness 1 and black 0.
            for (int y = top; y < bottom; y++)
                for (int x = 0; x < 60; x++)
                    if (shot.GetPixel(x, y).GetBrightness() > 0.5f)
                        return true;
            return false;
        }
    }
}
