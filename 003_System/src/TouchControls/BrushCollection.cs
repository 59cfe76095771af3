using System.Drawing;

namespace TouchControls
{
    /// <summary>
    /// Default brushes and pen for drawing items. Each TouchHost creates its own set.
    /// </summary>
    public class BrushCollection
    {
        /// <summary>
        /// Constructs a brush collection object.
        /// </summary>
        public BrushCollection()
        {
            Text = new SolidBrush(Color.DarkGray);
            TextSelected = new SolidBrush(Color.White);
            BackgroundSelected = new SolidBrush(Color.Blue);
            // Backrgound is the same SolidBrush instance as TextSelected, so changing its Color
            // through one property changes both.
            Backrgound = TextSelected;
            // MenuTouchItem fills this brush on even indexes.
            BackgroundOdd = new SolidBrush(Color.FromArgb(240, 240, 255));
            LineSeparator = new Pen(Color.Gray);
        }

        /// <summary>
        /// Gets or sets the text brush.
        /// </summary>
        public Brush Text { get; set; }

        /// <summary>
        /// Gets or sets the text brush when the text is selected.
        /// </summary>
        public Brush TextSelected { get; set; }

        /// <summary>
        /// Gets or sets the backgound brush.
        /// </summary>
        public Brush Backrgound { get; set; }

        /// <summary>
        /// Gets or sets the background brush in even rows.
        /// </summary>
        public Brush BackgroundOdd { get; set; }

        /// <summary>
        /// Gets or sets the selected item backgound brush.
        /// </summary>
        public Brush BackgroundSelected { get; set; }

        /// <summary>
        /// Gets or sets the pen used to render item line borders.
        /// </summary>
        public Pen LineSeparator { get; set; }
    }
}
