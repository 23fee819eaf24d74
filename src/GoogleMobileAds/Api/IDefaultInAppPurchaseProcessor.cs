namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Defines the interface needed to handle a completed in-app purchase through
	/// an 'in-app purchase' ad.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
		/// <summary>
		/// Processes the completed in app purchase.
		/// </summary>
		/// <param name="result">Result.</param>
		void ProcessCompletedInAppPurchase (IInAppPurchaseResult result);

		/// <summary>
		/// Determines whether an SKU is valid
		/// </summary>
		/// <param name="sku">Sku.</param>
		bool IsValidPurchase(string sku);

		/// <summary>
		/// Return a publicly available key that can be used on Android for security.
		/// </summary>
		/// <value>The android public key.</value>
		string AndroidPublicKey {get;}
	}
}
