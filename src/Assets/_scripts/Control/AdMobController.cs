/*
 * Shows ads through two clients: a bottom banner and an interstitial, each loaded with one
 * request. Initialize must run before any other method, since it creates both clients.
 * ShowInterstitial shows only an interstitial that has loaded, and RequestInterstitial swaps in a
 * fresh client that starts loading the next one.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdMobController {
	// ADS IDS
	private static readonly string BANNER_ID = "YOUR_BANNER_ID";
	private static readonly string INTERSTITIAL_ID = "YOUR_INTERSTITIAL_ID";

	private IGoogleMobileAdsBannerClient bannerView;
	private IGoogleMobileAdsInterstitialClient interstitial;

	public void Initialize () {
		bannerView = new AdClient ();
		bannerView.CreateBannerView (BANNER_ID, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());

		RequestInterstitial ();
	}

	public void ShowBanner () {
		bannerView.ShowBannerView ();
	}

	public void HideBanner () {
		bannerView.HideBannerView ();
	}

	public void ShowInterstitial () {
		if (interstitial.IsLoaded ())
			interstitial.ShowInterstitial ();
	}

	public void RequestInterstitial () {
		interstitial = new AdClient ();
		interstitial.CreateInterstitialAd (INTERSTITIAL_ID);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void Destroy () {
		bannerView.DestroyBannerView ();
		interstitial.DestroyInterstitial ();
	}
}
