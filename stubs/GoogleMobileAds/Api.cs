// AdMob SDK stand-in: the ad size and the request that the game hands to the ad clients.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		/// <summary>
		/// Carries no width or height in this stub, unlike the SDK's 320 by 50 banner.
		/// </summary>
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
