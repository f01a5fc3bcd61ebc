namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Screen positions for of banner ad views.
    /// </summary>
    public enum AdPosition
    {
        // Banner located at top of screen. (Default)
        Top = 0,

        // Banner located at bottom of screen.
        Bottom = 1,
    };
}
