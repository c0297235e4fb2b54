/*
 * Declares native ad callback delegates. The internal variants add a uniqueId int and the public
 * ones omit it. There is also a validation callback that receives a success flag.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);

    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);

    public delegate void FBNativeAdHandlerValidationCallback(bool success);

    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);
}
