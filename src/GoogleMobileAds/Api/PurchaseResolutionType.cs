namespace GoogleMobileAds.Api
{
    /// <summary>
    /// One of the types used to state how a purchase should be resolved.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Clients should call recordResolution with this to continue the purchase
        /// only in the event that a purchase failed due to a backend issue.
        /// </summary>
        Failure,

        /// <summary>
        /// Clients should call recordResolution with this to continue the purchase.
        /// </summary>
        Success,

        /// <summary>
        /// Clients should call recordResolution with this to continue the purchase
        /// only in the event that they know a user cancelled the purchase.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Clients should call recordResolution with this to continue the purchase.
        /// </summary>
        InvalidProduct
    }
}
