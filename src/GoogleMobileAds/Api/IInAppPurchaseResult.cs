using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// In App Purchase result, containing productId and a resolution object.
    /// It also facilitates the call to Finish the purchase transaction.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>
        /// The product identifier.
        /// </value>
        string ProductId { get; }

        /// <summary>
        /// Call this method on success of recording an In App Purchase on your server.
        /// </summary>
        void FinishPurchase();
    }
}
