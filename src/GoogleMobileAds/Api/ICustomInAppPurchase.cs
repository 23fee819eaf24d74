namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Defines the interface needed to handle a custom in-app purchase through
	/// an 'in-app purchase' ad.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		/// <summary>
		/// Gets the product identifier to purchase.
		/// </summary>
		/// <value>The product identifier to purchase.</value>
		string ProductId { get; }

		/// <summary>
		/// Records the resolution of the purchase through the publisher. The object should not be
		/// used after calling this method.
		/// </summary>
		void RecordResolution (PurchaseResolutionType resolution);
	}
}
