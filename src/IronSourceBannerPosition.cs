/// <summary>
/// Sets where a banner sits on screen, with explicit values 1 for top and 2 for bottom.
/// </summary>
public enum IronSourceBannerPosition
{
	TOP = 1,
	BOTTOM = 2
}
