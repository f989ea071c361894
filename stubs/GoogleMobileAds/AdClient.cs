// AdMob SDK stand-in: the client behind a banner or an interstitial. No ad network is here: an ad loads at
// once, and the client keeps what the game asked for, for the host to show.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		public static AdClient banner;	// the banner created last
		public static int interstitialsShown;
		public string adUnitId;
		public bool loaded, visible;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			visible = true;
			banner = this;
		}

		public void CreateInterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) { loaded = true; }
		public void ShowBannerView() { visible = true; }
		public void HideBannerView() { visible = false; }
		public void DestroyBannerView() { visible = loaded = false; }
		public bool IsLoaded() { return loaded; }
		public void DestroyInterstitial() { loaded = false; }

		public void ShowInterstitial()
		{
			interstitialsShown++;
			loaded = false;
		}
	}
}
