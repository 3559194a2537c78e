using System;
using UnityEngine.Networking;

/// Program-wide set-up of outgoing web requests: apiRequestHeaderSetter, when set, is given each
/// request built through applyApiRequestHeaders (e.g. to add the app's component header on
/// backend calls).
public static class CoreUnityWebRequestExtensions
{
    public static Action<UnityWebRequest> apiRequestHeaderSetter;

    /// Runs apiRequestHeaderSetter on the request (if one is set) and returns the request.
    public static UnityWebRequest applyApiRequestHeaders(this UnityWebRequest self)
    {
        apiRequestHeaderSetter?.Invoke(self);
        return self;
    }
}
