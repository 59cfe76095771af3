using TouchControls.Properties;

namespace System.Windows.Forms
{
    /// <summary>
    /// Represents a checkable item of the collection.
    /// </summary>
    class TouchCheckItem : TouchItem
    {
        /// <summary>
        /// The font used to render the item text.
        /// </summary>
        private readonly static Drawing.Font font = new Drawing.Font("Tahoma", 16, Drawing.FontStyle.Regular);

        private string text = string.Empty;

        /// <summary>
        /// Gets or sets the text of this item.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// The brush used to render the item text.
        /// </summary>
        private readonly static Drawing.Brush textBrush = new Drawing.SolidBrush(Drawing.Color.DarkGray);

        /// <summary>
        /// The pen of this item.
        /// </summary>
        private readonly static Drawing.Pen blackPen = new Drawing.Pen(Drawing.Color.Black);

        /// <summary>
        /// The off state check image.
        /// </summary>
        private readonly static Drawing.Bitmap chkEmpty = TouchControls.Properties.Resources.check_empty;

        /// <summary>
        /// The on state check image.
        /// </summary>
        private readonly static Drawing.Bitmap chkChecked = TouchControls.Properties.Resources.check_checked;

        protected bool _checked;

        /// <summary>
        /// Gets or sets the state of the item.
        /// </summary>
        public bool Checked { get { return _checked; } set { _checked = value; Invalidate(); } }

        /// <summary>
        /// Initializes a new instance of the TouchCheckItem class.
        /// </summary>
        /// <param name="text">The text of this item.</param>
        /// <param name="initValue">The initial state of the item.</param>
        public TouchCheckItem(string text, bool initValue)
        {
            this.text = text;
            this._checked = initValue;
            this.Height = 53;
        }

        /// <summary>
        /// Invoked when the user clicks the item and changes the render mode from/to checked.
        /// </summary>
        /// <param name="e">The event args containing click information.</param>
        protected override void OnClicked(MouseEventArgs e)
        {
            base.OnClicked(e);
            // The state flips after the Clicked handlers run, so handlers still read the previous
            // Checked value. A touch-and-hold also arrives as a click and toggles it.
            this.Checked = !Checked;
        }

        static TouchCheckItem()
        {
            // The shared pen is widened once, for all instances.
            blackPen.Width = 3;
        }

        /// <summary>
        /// Renders the item on the given graphics.
        /// </summary>
        /// <param name="g">The graphics to render the item to.</param>
        public override void Paint(Drawing.Graphics g)
        {

            Drawing.Rectangle client = ClientRectangle;
            // Text starts 60 px from the left edge and leaves that strip to the check image at the
            // item's top-left corner. This offset is not scaled by DpiFactor.
            client.X += 60;
            client.Width -= 60;

            g.DrawString(Text, font, textBrush, client);


            client = ClientRectangle;

            // The image is drawn at its own pixel size, not stretched to the row height.
            if (_checked)
                g.DrawImage(chkChecked, client.X, client.Y);
            else g.DrawImage(chkEmpty, client.X, client.Y);

        }

    }
}
