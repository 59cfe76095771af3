namespace Welriro.Advertising
{
    /// <summary>
    /// Delegate used to show an image banner
    /// </summary>
	public delegate void ShowImageBannerDelegate(ImageBanner imgBanner);
}
