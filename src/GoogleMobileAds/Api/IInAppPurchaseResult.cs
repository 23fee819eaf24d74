namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Defines the interface needed to handle a completed in-app purchase through
	/// an 'in-app purchase' ad.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Gets the product identifier that was purchased.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }
		
		/// <summary>
		/// Finish the processing of this purchase, the associated ad can close after this call.
		/// </summary>
		void FinishPurchase();
	}
}
