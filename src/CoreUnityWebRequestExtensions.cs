using System;
using System.Linq;
using UnityEngine.Networking;

/// Program-wide set-up of outgoing web requests: each request built through applyApiRequestHeaders
/// carries the cookie jar's cookies for its host (the app's session, JSESSIONID), and
/// apiRequestHeaderSetter, when set, is given it (e.g. to add the app's component header on
/// backend calls).
public static class CoreUnityWebRequestExtensions
{
    public static Action<UnityWebRequest> apiRequestHeaderSetter;

    /// Sets the jar's cookies for the request's host and path as its Cookie header, runs
    /// apiRequestHeaderSetter on the request (if one is set) and returns the request.
    public static UnityWebRequest applyApiRequestHeaders(this UnityWebRequest self)
    {
        var cookies = Uri.TryCreate(self.url, UriKind.Absolute, out var uri) ? HTTP.CookieJar.Instance.GetCookies(new HTTP.CookieAccessInfo(uri.Host, uri.AbsolutePath)) : null;
        if (cookies?.Count > 0) self.SetRequestHeader("Cookie", string.Join("; ", cookies.Select(c => c.name + "=" + c.value)));
        apiRequestHeaderSetter?.Invoke(self);
        return self;
    }
}
