namespace GoogleMobileAds.Api 
{
    // Indicates a user's gender.
    public enum Gender
    {
        /// <summary>
        /// The numbers are explicit, so reordering members keeps each stored value.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
