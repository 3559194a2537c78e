using System.Collections.Generic;
using UnityEngine.Networking;

/// <summary>
/// Sets every header of the dictionary on the request (the camera drivers' JSON and video headers).
/// </summary>
public static class UnityWebRequestHeadersExtensions
{
    public static void SetRequestHeaders(this UnityWebRequest self, Dictionary<string, string> headers)
    {
        foreach (var header in headers)
        {
            self.SetRequestHeader(header.Key, header.Value);
        }
    }
}
