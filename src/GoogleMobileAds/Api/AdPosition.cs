namespace GoogleMobileAds.Api
{
    // Possible physical ad positions on the screen
    public enum AdPosition
    {
        /// <summary>
        /// The values are explicit, so reordering members does not change their numbers.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
		Center = 6,
    }
}
