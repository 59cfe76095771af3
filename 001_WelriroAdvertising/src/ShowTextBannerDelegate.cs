namespace Welriro.Advertising
{
    /// <summary>
    /// Delegate used to show the text banner
    /// </summary>
    public delegate void ShowTextBannerDelegate(TextBanner txtBanner);
}
