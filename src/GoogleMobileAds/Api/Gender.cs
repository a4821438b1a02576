namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender enum for specifying the user's gender in an AdRequest.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
