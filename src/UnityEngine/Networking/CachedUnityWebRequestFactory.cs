/*
 * Serves GET responses from a disk-backed cache whenever a cached copy exists and no internet
 * connection is detected. Each GET gets a key hashed from its method, URL and Cookie header. If
 * that key is cached, an internet check decides whether to send the request or to return the
 * cached text through the callback stored by get. Results delivered through get's wrapped callback
 * are written back to the cache. Per-request state lives in instance fields, while the cache
 * itself is static.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.Util;
using UnityEngine.Networking;
using UcRest;
using UnityEngine;
using RenraVo.SimpleDocUi;
using RenraVo.SimpleUi;

namespace UnityEngine.Networking
{
    public class CachedUnityWebRequestFactory<T> : UnityWebRequestFactory<T> {

        /// <summary>
        /// A previous internet check result is reused for this many seconds before hasInternet asks
        /// again.
        /// </summary>
        const float MAX_INET_CHECKRATE_IN_SEC = 5f;

        class Cache
        {
            FileX cachingFolder;
            /// <summary>
            /// Holds cached response text in memory, keyed by request key; it is filled on save and
            /// on the first disk read.
            /// </summary>
            Dictionary<string, string> cachedResponses = new Dictionary<string, string>();

            public Cache(FileX cachingFolder)
            {
                this.cachingFolder = cachingFolder;
            }

            /// <summary>
            /// Requests to the same URL with different Cookie headers get separate keys and
            /// separate entries.
            /// </summary>
            public static string getRequestKey(UnityWebRequest request)
            {
                var toSha = request.method + "|" + request.url + "|" + request.GetRequestHeader("Cookie");
                return CoreStringExtensions.aEx_GetSHA1Hash(toSha);
            }

            internal bool hasKey(string key)
            {
                // Checks memory first, then a file named after the key in the caching folder.
                return cachedResponses.ContainsKey(key) || getCacheFileForKey(key).exists;
            }

            FileX getCacheFileForKey(string key)
            {
                return new FileX(cachingFolder, key, false);
            }

            internal R getResponse<R>(string key , JSONReader jsonReader)
            {
                if (cachedResponses.ContainsKey(key))
                {
                    return jsonReader.Read<R>(cachedResponses[key]);
                }
                var fileX = getCacheFileForKey(key);
                var text = fileX.readAllText();
                // The disk path converts through Rest.castTo while the memory path uses the given
                // jsonReader; storing the text lets later reads skip the file.
                var response = Rest.castTo<R>(text);
                cachedResponses[key] = text;
                return response;
            }

            internal bool saveResponseToCache(string key, string text)
            {
                cachedResponses[key] = text;
                // Memory is updated even if the file save fails; the return value reports only the
                // file save.
                return IO.saveTextToFile(text, getCacheFileForKey(key));
            }
        }

        /// <summary>
        /// Set by the first constructor and shared by all instances with the same T; later
        /// constructors still create the WebCache folder but keep this cache.
        /// </summary>
        static Cache cache;
        string requestKey;
        DownloadHandler downloadHandler;
        System.Action<T> originalOnResultCallback;
        /// <summary>
        /// Holds the last check result and the Time.time it was taken; it is null until the first
        /// check.
        /// </summary>
        Pair<bool, float> lastHasInternetCheck;

        public CachedUnityWebRequestFactory(int timeoutInMs) : base (timeoutInMs) {

            var foldForCaching = IO.getFolderForCaching();

            FileX fileX = new FileX(foldForCaching, "WebCache", false);
            
            fileX.createDirIfNeeded();

            if (cache == null)
            {
                cache = new Cache(fileX);
            }
        }

        protected override void sendRequest(UnityWebRequest request) {
            if ("GET".Equals(request.method))
            {
                prepareCachedGetRequest(request);
                return;
            }
            base.sendRequest(request);
        }

        private void prepareCachedGetRequest(UnityWebRequest request)
        {
            downloadHandler = request.downloadHandler;
            requestKey = Cache.getRequestKey(request);

            // Without a cached entry the request is always sent; with one, connectivity decides
            // between refreshing from the network and answering from the cache.
            if (cache.hasKey(requestKey))
            {
                hasInternet(hasInternet =>
                {
                    if (hasInternet)
                    {
                        base.sendRequest(request);
                        return;
                    }
                    // When offline, the cached text goes straight to the onResult stored by get,
                    // so it is not saved again.
                    originalOnResultCallback(cache.getResponse<T>(requestKey, Rest.jsonReader));
                });
            }
            else
            {
                base.sendRequest(request);
            }
        }

        private void hasInternet(System.Action<bool> hasInternetCallback)
        {
            // For example, a check made at time 10 is reused until 15; at 15.1 a new check runs.
            if (lastHasInternetCheck == null || (Time.time - lastHasInternetCheck.second) > MAX_INET_CHECKRATE_IN_SEC)
            {
                
                InternetConnectionHelper.hasInternet(hasInternet =>
                {
                    lastHasInternetCheck = new Pair<bool, float>(hasInternet, Time.time);
                    hasInternetCallback(hasInternet);
                }, 1.5f);
            }
            else
            {
                hasInternetCallback(lastHasInternetCheck.first);
            }
        }

        public override void get(string url, Action<T> onResult) {
            originalOnResultCallback = onResult;
            base.get(url, t => {
                // Uses requestKey and downloadHandler, which prepareCachedGetRequest sets for GET
                // requests.
                cache.saveResponseToCache(requestKey, downloadHandler.text);
                onResult(t);
            });
        }
    }
}
