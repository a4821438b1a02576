using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface that allows a custom native ad to allow match results to custom ads so developers
    /// can complete and clean up their ads.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This contains the results from Google and are asynchronous, which allows to take a long time
        /// to proceess IFF Google timesout. That being said, the response must be called or the future
        /// will leak causing the shoppers profile to not accurately reflect what they have purchased.
        /// </summary>
        /// <param name="purchase">The result from Google's Validation of the purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
