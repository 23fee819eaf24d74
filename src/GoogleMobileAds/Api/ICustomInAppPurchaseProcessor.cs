namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Defines the interface needed to handle a custom in-app purchase through
	/// an 'in-app purchase' ad.
	/// </summary>
	public interface ICustomInAppPurchaseProcessor
	{
		/// <summary>
		/// Processes the in app purchase.
		/// </summary>
		/// <param name="purchase">Purchase from ad.</param>
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
}
