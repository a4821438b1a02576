namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The desired position of a banner ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
