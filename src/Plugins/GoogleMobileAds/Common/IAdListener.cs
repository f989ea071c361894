#if UNITY_IPHONE || UNITY_ANDROID

namespace GoogleMobileAds.Common
{
    // Listener for all ad events.
    internal interface IAdListener
    {
        // Called when an ad is successfully loaded.
        void FireAdLoaded();

        // Called when and ad fails to load.
        void FireAdFailedToLoad(string message);

        // Called when an ad opens an overlay that covers the screen.
        void FireAdOpened();
	
        void FireAdClosing();

        // Called when an ad closes an overlay that it opened.
        void FireAdClosed();

        // Called when an ad leaves the application (e.g., to go to the browser).
        void FireAdLeftApplication();
    }
}
#endif
