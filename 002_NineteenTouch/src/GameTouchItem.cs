/*
 * Draws a game tile as one of two cached icon sets, picked by whether the tile is selected and
 * indexed by its numeric value. Init must run before any tile paints, because it fills the shared
 * static arrays. It loads a blank icon plus nine numbered ones for the default set and ten for the
 * selected set, each scaled to the tile width.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NineteenTouch
{
    class GameTouchItem : TouchItem
    {
        private static readonly Font font = new Font("Tahoma", 16, FontStyle.Regular);

        private static readonly Brush textBrush = new SolidBrush(Color.DarkGray);
        private static readonly Brush selectedtextBrush = new SolidBrush(Color.White);
        private static readonly Pen pen = new Pen(Color.Gray);

        private static Image[] iconDefault;
        private static Image[] iconSelected;

        private bool selected = false;
        private int value;

        /// <summary>
        /// Stretches the whole source image onto a new square bitmap that is width pixels on a
        /// side, ignoring the source aspect ratio.
        /// </summary>
        public static Image Resize(Image src, int width)
        {
            //create an empty Bitmap image
            Bitmap bmp = new Bitmap(width, width);

            //turn the Bitmap into a Graphics object
            using (Graphics gfx = Graphics.FromImage(bmp))
            {
                var from = new Rectangle(0, 0, src.Width, src.Height);
                var to = new Rectangle(0, 0, width, width);
                //now draw our new image onto the graphics object
                gfx.DrawImage(src, to, from, GraphicsUnit.Pixel);
            }
            return bmp;
        }

        public static void Init(int itemWidth)
        {
            iconDefault = new Image[10];
            iconSelected = new Image[10];

            iconDefault[0] = Properties.Resources.empty;
            // Images are kept as loaded when itemWidth is 53 and are rescaled to itemWidth
            // otherwise.
            if (itemWidth != 53)
                iconDefault[0] = Resize(iconDefault[0], itemWidth);

            for (int i = 1; i < 10; i++)
            {
                iconDefault[i] = (Image)Properties.Resources.ResourceManager.GetObject("default" + i);
                if (itemWidth != 53)
                    iconDefault[i] = Resize(iconDefault[i], itemWidth);
            }
            // Here index 0 comes from "selected0".
            for (int i = 0; i < 10; i++)
            {
                iconSelected[i] = (Image)Properties.Resources.ResourceManager.GetObject("selected" + i);
                if (itemWidth != 53)
                    iconSelected[i] = Resize(iconSelected[i], itemWidth);
            }
        }

        public GameTouchItem(int value)
        {
            this.Value = value;
        }

        public bool Selected
        {
            get { return this.selected; }
            // Setting Selected asks for a repaint through Invalidate; setting Value does not.
            set
            {
                this.selected = value;
                this.Invalidate();
            }
        }

        public int Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public override void Paint(Graphics g)
        {
            // Zero or negative values map to index 0, so an empty tile draws the blank icon or the
            // selected0 icon; values 1 to 9 pick their own icons.
            var imgIndex = this.Value > 0 ? this.Value : 0;
            if (this.Selected)
            {
                // Icons are drawn at their own size from the rectangle's top-left corner, which
                // relies on Init having scaled them to the tile width.
                g.DrawImage(iconSelected[imgIndex], this.ClientRectangle.X, this.ClientRectangle.Y);
            }
            else //default
            {
                g.DrawImage(iconDefault[imgIndex], this.ClientRectangle.X, this.ClientRectangle.Y);
            }
        }
    }
}
