namespace GoogleMobileAds.Api
{
    /// <summary> The position of the banner ad. </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members take the values 0 to 5 in order; reordering them changes their integers.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
