/*
 * Lists banner size options numbered from 1. TABLET_BANNER carries the Obsolete attribute, which
 * needs the System import.
 */
using System;

public enum IronSourceBannerSize
{
    BANNER = 1,
    LARGE_BANNER = 2,
    RECTANGLE_BANNER = 3,
    [Obsolete]
	TABLET_BANNER = 4,
	SMART_BANNER = 5
}
