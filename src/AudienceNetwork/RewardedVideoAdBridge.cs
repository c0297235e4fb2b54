/*
 * Declares rewarded video callback delegates in pairs. The internal variants put a uniqueId int
 * before the optional error string, and the public variants leave it out.
 */
namespace AudienceNetwork
{
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback (int uniqueId, string error);
    internal delegate void FBRewardedVideoAdBridgeExternalCallback (int uniqueId);
    public delegate void FBRewardedVideoAdBridgeCallback ();
    public delegate void FBRewardedVideoAdBridgeErrorCallback (string error);
}
