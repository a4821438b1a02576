using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface that allows a custom native ad to allow match results to custom ads so developers
    /// can complete and clean up their ads.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the ProductId for the <see cref="ICustomInAppPurchase"/>.
        /// This ProductId is the same as the ProductId returned from the
        /// IDefaultInAppPurchaseProcessor.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// This must be called onced Google validates the purchase request. This will signal to Google
        /// that the user was succesfully validated and they should continue.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
