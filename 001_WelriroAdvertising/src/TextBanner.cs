namespace Welriro.Advertising
{
    /// <summary>
    /// A text banner
    /// </summary>
    public class TextBanner
    {
        public TextBanner(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Banner text, drawn by AdPanel in its ForeColor
        /// </summary>
        public string Text { get; private set; }
    }
}
