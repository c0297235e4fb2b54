/*
 * Declares ad view callback delegates. The internal ones take an integer uniqueId and the public
 * ones do not.
 */
namespace AudienceNetwork
{
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    public delegate void FBAdViewBridgeCallback();
    public delegate void FBAdViewBridgeErrorCallback(string error);
}
