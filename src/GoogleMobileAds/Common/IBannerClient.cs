namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    // The internal banner client interface. We will use this to separate our platform
    // specific code.
    internal interface IBannerClient
    {
        /// <summary>
        /// Platform clients raise these events across the banner's lifecycle. Only load failure
        /// carries its own argument type; the others pass plain EventArgs with no payload.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
