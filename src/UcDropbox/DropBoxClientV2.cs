using System;
using System.Collections.Generic;
using Boxit2;
using Boxit2.Requests;
using Boxit2.Responses;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcDropbox
{
    /// <summary>
    /// The app's Dropbox link, on the Boxit client: sign-in through the browser (the token comes
    /// back in the redirect), the account's email address, folder listings and file downloads.
    /// </summary>
    public static class DropBoxClientV2
    {
        const string emailKey = "DropBoxClientV2_email";

        public static BoxitClient getInstance()
        {
            return Singleton.instance<BoxitClient>(true);
        }

        public static bool isLinked()
        {
            return getInstance().IsAuthorized;
        }

        public static void unlinked()
        {
            PlayerPrefs.DeleteKey(emailKey);
            getInstance().RevokeToken(requestId => { });
        }

        public static string getEmailAddr()
        {
            var email = PlayerPrefs.GetString(emailKey, "");
            return email == "" ? null : email;
        }

        /// <summary>
        /// The intent is the redirect URL, "...#access_token=T&amp;token_type=bearer&amp;...": the
        /// token is stored, then the account's email address is fetched before onDone.
        /// </summary>
        public static void handleBrowserCallbackResponseIntent(string intent, Action onDone, Action<string> onError)
        {
            string token = null;
            int start = intent == null ? -1 : intent.IndexOfAny(new[] { '#', '?' });
            if (start >= 0)
            {
                foreach (var pair in intent.Substring(start + 1).Split('&'))
                {
                    var kv = pair.Split(new[] { '=' }, 2);
                    if (kv.Length == 2 && kv[0] == "access_token") token = Uri.UnescapeDataString(kv[1]);
                }
            }
            if (string.IsNullOrEmpty(token))
            {
                onError("no access token in " + intent);
                return;
            }
            getInstance().Token = token;
            getInstance().GetCurrentAccount((requestId, account) =>
            {
                PlayerPrefs.SetString(emailKey, account.email ?? "");
                onDone();
            }, (requestId, error) => onError(error));
        }

        /// <summary>
        /// Lists a folder (null or "" is the root) and hands on its entries. A token the service
        /// refuses (HTTP 401: wrong or expired) is forgotten, then onSignInNeeded runs.
        /// </summary>
        public static void GetFolderList(string path, Action<List<Metadata>> onContents, Action onSignInNeeded = null)
        {
            getInstance().GetListFolder(path ?? "", false, false, false, false,
                (requestId, resp) => onContents(resp.entries ?? new List<Metadata>()),
                (requestId, error) =>
                {
                    Log.e("Dropbox list folder " + path + " failed: " + error);
                    if (error != null && error.Contains(" 401 "))
                    {
                        unlinked();
                        onSignInNeeded?.Invoke();
                    }
                });
        }

        public static long downloadFile(Metadata file, string localPath, Action<long, string> onDone,
            Action<long, float> onProgress, Action<long, string> onError)
        {
            return getInstance().Download(file.path_lower, localPath, DownloadTypeEnum.Path, true, false,
                onDone, onProgress, (requestId, warning) => Log.e(warning), onError);
        }
    }
}
