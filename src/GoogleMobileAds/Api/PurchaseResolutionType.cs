namespace GoogleMobileAds.Api
{
	/// <summary>
	/// An enum describing the resolving a custom in-app purchase event.
	/// </summary>
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// The purchase failed.
		/// </summary>
		Failure,
		/// <summary>
		/// The purchase completed successfully, and the associated product is now owned.
		/// </summary>
		Success,
		/// <summary>
		/// The purchase was cancelled by the user before completion.
		/// </summary>
		Cancelled,
		/// <summary>
		/// The store does not have an item with the associated product id.
		/// </summary>
		InvalidProduct,
	}
}
