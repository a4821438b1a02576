using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface that allows a custom native ad to allow match results to custom ads so developers
    /// can complete and clean up their ads.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Public key used for in-app purchases on Android.
        /// </summary>
        string AndroidPublicKey { get; }

        /// <summary>
        /// This contains the results from Google and are asynchronous, which allows to take a long time
        /// to proceess IFF Google timesout. That being said, the response must be called or the future
        /// will leak causing the shoppers profile to not accurately reflect what they have purchased.
        /// </summary>
        /// <param name="result">The result from Google's Validation of the purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// This allows users to be able to not allow IAPs, by return false this will no longer allow
        /// the purchase controllers to load purchases, or ads for DFP.
        /// </summary>
        /// <returns>`true` if the sku should be loaded, `false` otherwise.</returns>
        bool IsValidPurchase(string sku);
    }
}
