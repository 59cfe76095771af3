using System.Drawing;

namespace Welriro.Advertising
{
    /// <summary>
    /// An image banner
    /// </summary>
    public class ImageBanner
    {
        public ImageBanner(Image image)
        {
            this.Image = image;
        }

        /// <summary>
        /// Banner image, drawn by AdPanel at its own size
        /// </summary>
        public Image Image { get; private set; }
    }
}
