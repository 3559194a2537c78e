using System;
using UcHoloplayer;
using UnityEngine.Networking;

namespace UcJobWalk.SiteStream
{
    public static class SiteStreamHelper
    {
        /// <summary>
        /// Trades the user's backend session for a site-stream session: GET jsessionViaTokenUrl
        /// with the session cookie; the reply's body is the session id for the camera plugin.
        /// </summary>
        public static void getJsessionViaToken(string jsession, Action<string> onSuccess, Action<Exception> onError = null)
        {
            var request = UnityWebRequest.Get(Constants.jsessionViaTokenUrl);
            request.SetRequestHeader("Cookie", "JSESSIONID=" + jsession);
            request.SendWebRequest().completed += _ =>
            {
                if (request.result == UnityWebRequest.Result.Success)
                {
                    onSuccess?.Invoke(request.downloadHandler.text.Trim());
                }
                else
                {
                    onError?.Invoke(new Exception("Could not get a site stream session: " + request.error));
                }
            };
        }
    }
}
