using System;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    /// <summary>
    /// Represents a menu item of the touch host.
    /// </summary>
    public class MenuTouchItem : TouchItem
    {
        /// <summary>
        /// The font for text rendering.
        /// </summary>
        private static readonly Font font = new Font("Tahoma", 16, FontStyle.Regular);

        /// <summary>
        /// Gets or sets the inner text of this item.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Initializes a new instance of the MenuTouchItem class.
        /// </summary>
        public MenuTouchItem() : this("Set text property") { }

        /// <summary>
        /// Initializes a new instance of the MenuTouchItem class.
        /// </summary>
        /// <param name="text">The text on the menu item.</param>
        public MenuTouchItem(string text)
        {
            this.Height = 40;
            this.Text = text;
        }

        /// <summary>
        /// Renders the item.
        /// </summary>
        /// <param name="g">The graphics to render the item to.</param>
        public override void Paint(Graphics g)
        {
            Brush brush = null;

            if (!Selected)
            {
                // Only even-indexed rows get a fill. Odd rows show whatever the host drew beneath
                // them.
                if (Index % 2 == 0)
                    g.FillRectangle(Host.Brushes.BackgroundOdd, ClientRectangle);
                brush = Host.Brushes.Text;
            }
            else
            {
                g.FillRectangle(Host.Brushes.BackgroundSelected, ClientRectangle);
                brush = Host.Brushes.TextSelected;
            }

            SizeF sz = g.MeasureString(Text, font);
            Rectangle client = ClientRectangle;
            // Centres the text vertically. A 40 high item at DpiFactor 1.5 is 60 px, so a 22 px
            // high string starts 19 px down.
            client.Y += (int)(((Height * Host.DpiFactor) - sz.Height)/2);
            client.X += (int)(4 * Host.DpiFactor);

            g.DrawString(Text, font, brush, client);
        }

        protected override void OnClicked(MouseEventArgs e)
        {
            base.OnClicked(e);
            // Items with children open them with a right-to-left slide, after the Clicked handlers
            // have run. Both this call and Paint need a Host.
            if (Items.Count > 0) Host.SlideTo(this, true);
        }
    }
}
