/*
 * Declares enums for ad orientation, zone type and in-app-purchase engagement point. Members get
 * implicit values from zero in declaration order.
 */
using UnityEngine;

namespace AdColony {
    public enum AdOrientationType {
        AdColonyOrientationPortrait,
        AdColonyOrientationLandscape,
        AdColonyOrientationAll
    }

    public enum AdZoneType {
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative
    }

    public enum AdsIAPEngagementType {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay
    }
}
