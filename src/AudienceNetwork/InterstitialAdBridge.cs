/*
 * Declares interstitial callback delegates in pairs. The internal variants put a uniqueId int
 * before the optional error string, and the public variants leave it out.
 */
namespace AudienceNetwork
{
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, string error);
    internal delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);

    public delegate void FBInterstitialAdBridgeCallback ();
    public delegate void FBInterstitialAdBridgeErrorCallback (string error);

}
