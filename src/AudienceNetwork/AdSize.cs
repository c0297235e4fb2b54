namespace AudienceNetwork
{
    /// <summary>
    /// Describes the different AdSizes available.
    /// </summary>
    public enum AdSize {
        /// <summary>
        /// Names give the height, and the enum values are just 0 to 2.
        /// </summary>
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }
}
