namespace GoogleMobileAds.Api
{
    // An enum specifying a user's gender.
    /// <summary> An enum specifying a user's gender. </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so a default Gender reads Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
