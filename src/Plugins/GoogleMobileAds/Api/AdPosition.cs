namespace GoogleMobileAds.Api 
{
    // Specifies where on the screen the ad view should be placed.
    public enum AdPosition
    {
        // Positions the ad view at the top of the screen.
        Top = 0,

        // Positions the ad view at the bottom of the screen.
        Bottom = 1,
    }
}
