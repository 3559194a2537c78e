/*
 * Wraps Dropbox API v2 HTTP endpoints in a Unity component. Each public call builds a URL, headers
 * and a JSON argument, registers a new BoxitRequest in _requests and runs one of its coroutines,
 * which later calls the caller's success or failure delegate and is handed to RemoveRequest. The
 * access token is kept in PlayerPrefs under a key built from boxitClientId and is read again on
 * every call, so it must be set before any file call. Sync chains these calls: it reads remote
 * metadata, compares timestamps with the local file, then uploads or downloads, tracking each run
 * in a SyncMap matched by request id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using Boxit2.Complex_Requests;
using Boxit2.Requests;
using Boxit2.Responses;

namespace Boxit2 {
	public class BoxitClient : MonoBehaviour {
	
	    public enum LogLevelEnum {
	        WarningsAndErrors,
	        All
	    }
	
	    /// <summary>
	    /// Caller callbacks held between starting a token call and its completion, because the
	    /// internal handlers must update Token before passing the result on.
	    /// </summary>
	    private System.Action<long, Token> _getTokenSuccess;
	    private System.Action<long> _revokeTokenSuccess;
	
	    private const string REDIRECT_URI = "jobwalk://dropbox/path";
	
	    /// <summary>
	    /// Live requests keyed by RequestId; _AddRequest puts entries in and RemoveRequest takes
	    /// them out.
	    /// </summary>
	    private Dictionary<long, BoxitRequest> _requests = new Dictionary<long, BoxitRequest>();
	    /// <summary>
	    /// Sync runs waiting for a callback. A map is found first by the id of its metadata
	    /// request, then by the id of its upload or download.
	    /// </summary>
	    private List<SyncMap> _syncMaps = new List<SyncMap>();
	
	    public string boxitClientId;
	
	    public string appKey;
	    public string appSecret;
	    public bool disableSignup;
	
	    /// <summary>
	    /// The key depends on boxitClientId, so clients with different ids keep separate tokens;
	    /// for example, id "main" uses "main_BoxitClient_Token". A missing key reads as empty,
	    /// which IsAuthorized treats as not signed in.
	    /// </summary>
	    public string Token {
	        get {
	            return PlayerPrefs.GetString(string.Format("{0}_BoxitClient_Token", boxitClientId), "");
	        }
	        set {
	            PlayerPrefs.SetString(string.Format("{0}_BoxitClient_Token", boxitClientId), value);
	        }
	    }
	
	    public LogLevelEnum logLevel;
	
	    /// <summary>
	    /// The endpoint takes no arguments, so the body is the JSON literal null, not an empty
	    /// string.
	    /// </summary>
	    public void GetCurrentAccount(System.Action<long, AccountInfo> result, System.Action<long, string> onError) {
	        string url = string.Format("https://api.dropboxapi.com/2/users/get_current_account");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        string postData = "null";
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post<AccountInfo>(url, param, postData, result, onError, _Log, RemoveRequest));
	    }
	
	    public bool IsAuthorized {
	        get {
	            return !string.IsNullOrEmpty(Token);
	        }
	    }
	
	    /// <summary>
	    /// The URL asks for response_type=token. This method only opens the page; the token does
	    /// not come back through it, so Token stays unchanged here.
	    /// </summary>
	    public void Authorize() {
	        string url = string.Format(@"{0}?response_type={1}&client_id={2}&disable_signup={3}&redirect_uri={4}",
	                                   "https://www.dropbox.com/oauth2/authorize",
	                                   "token",
	                                   appKey,
	                                   disableSignup.ToString().ToLower(),
	                                   REDIRECT_URI);
	        _Log("Authorizing: " + url);
			RenraVo.SimpleUi.Util.ShareHelper.openUrl(url, true);
	    }
	
	    /// <summary>
	    /// Swaps an authorization code for a token. The code, client id and secret go as fields, so
	    /// postData stays empty.
	    /// </summary>
	    public void GetToken(string code, System.Action<long, Token> success, System.Action<long, string> failure) {
	        _getTokenSuccess = success;
	
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/oauth2/token");
	        ParameterCollection param = new ParameterCollection();
	        param.AddField("code", code);
	        param.AddField("grant_type", "authorization_code");
	        param.AddField("client_id", appKey);
	        param.AddField("client_secret", appSecret);
	        string postData = "";
	
	        BoxitRequest request = _AddRequest();
	        // The success path is routed through _GetTokenSuccess rather than straight to the
	        // caller, so the token is saved first.
	        StartCoroutine(request.Post<Token>(url, param, postData, _GetTokenSuccess, failure, _Log, RemoveRequest));
	    }
	
	    /// <summary>
	    /// Token is written before the caller's callback runs, so IsAuthorized is already true
	    /// inside that callback.
	    /// </summary>
	    private void _GetTokenSuccess(long requestId, Token token) {
	        Token = token.access_token;
	        _getTokenSuccess(requestId, token);
	    }
	
	    /// <summary>
	    /// Makes no network request. It clears the stored token and reports -1 as the request id,
	    /// so callers must not expect a real id here.
	    /// </summary>
	    public void RevokeToken(System.Action<long> success) {
	        _revokeTokenSuccess = success;
	        _RevokeTokenSuccess(-1);
	    }
	
	    private void _RevokeTokenSuccess(long requestId) {
	        Token = "";
	        _revokeTokenSuccess(requestId);
	    }
	
	    /// <summary>
	    /// Returns the request id so the caller can match the later callback; Sync relies on this
	    /// to find its SyncMap.
	    /// </summary>
	    public long GetMetaData(string path, bool includeMediaInfo, bool includeDeleted, bool includeHasExplicitSharedMembers, 
	                            System.Action<long, Metadata> success, System.Action<long, string> failure) {
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/2/files/get_metadata");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        GetMetadataArg arg = new GetMetadataArg() { path = path, include_media_info = includeMediaInfo, include_deleted = includeDeleted, include_has_explicit_shared_members = includeHasExplicitSharedMembers }; 
	        string postData = JsonUtility.ToJson(arg);
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post<Metadata>(url, param, postData, success, failure, _Log, RemoveRequest));
	
	        return request.RequestId;
	    }
	
	    /// <summary>
	    /// The response type is inferred from the success delegate, so ListFolderResp decides how
	    /// the reply is parsed.
	    /// </summary>
	    public long GetListFolder(string path, bool recurs, bool includeMediaInfo, bool includeDeleted, bool includeHasExplicitSharedMembers, 
	                              System.Action<long, ListFolderResp> success, System.Action<long, string> failure) {
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/2/files/list_folder");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        GetListFolderArg arg = new GetListFolderArg() { path = path, recursive = recurs, include_media_info = includeMediaInfo, include_deleted = includeDeleted, include_has_explicit_shared_members = includeHasExplicitSharedMembers }; 
	        string postData = JsonUtility.ToJson(arg);
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post(url, param, postData, success, failure, _Log, RemoveRequest));
	
	        return request.RequestId;
	    }
	
	    /// <summary>
	    /// Copy and the calls below it up to Delete follow the same pattern: bearer header, JSON
	    /// body from an argument object, Metadata-style result. They return nothing, so callers
	    /// cannot match their request id.
	    /// </summary>
	    public void Copy(string fromPath, string toPath, System.Action<long, Metadata> success, System.Action<long, string> failure) {
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/2/files/copy");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        RelocationArg arg = new RelocationArg() { from_path = fromPath, to_path = toPath };
	        string postData = JsonUtility.ToJson(arg);
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post<Metadata>(url, param, postData, success, failure, _Log, RemoveRequest));
	    }
	
	    public void GetCopyReference(string path, System.Action<long, GetCopyReferenceResult> success, System.Action<long, string> failure) {
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/2/files/copy_reference/get");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        GetCopyReferenceArg arg = new GetCopyReferenceArg() { path = path };
	        string postData = JsonUtility.ToJson(arg);
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post<GetCopyReferenceResult>(url, param, postData, success, failure, _Log, RemoveRequest));
	    }
	
	    public void SaveCopyReference(string copyReference, string path, System.Action<long, SaveCopyReferenceResult> success, System.Action<long, string> failure) {
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/2/files/copy_reference/save");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        SaveCopyReferenceArg arg = new SaveCopyReferenceArg() { copy_reference = copyReference, path = path };
	        string postData = JsonUtility.ToJson(arg);
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post<SaveCopyReferenceResult>(url, param, postData, success, failure, _Log, RemoveRequest));
	    }
	
	    public void CreateFolder(string path, System.Action<long, Metadata> success, System.Action<long, string> failure) {
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/2/files/create_folder");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        CreateFolderArg arg = new CreateFolderArg() { path = path };
	        string postData = JsonUtility.ToJson(arg);
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post<Metadata>(url, param, postData, success, failure, _Log, RemoveRequest));
	    }
	
	    public void Delete(string path, System.Action<long, Metadata> success, System.Action<long, string> failure) {
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/2/files/delete");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        DeleteArg arg = new DeleteArg() { path = path };
	        string postData = JsonUtility.ToJson(arg);
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post<Metadata>(url, param, postData, success, failure, _Log, RemoveRequest));
	    }
	
	    public long Download(string remotePath, string localPath, DownloadTypeEnum downloadType, bool overwriteLocal, bool getPreview, 
	                         System.Action<long, string> success, System.Action<long, float> progress, System.Action<long, string> warning, System.Action<long, string> failure) {
	
	        // The API takes an id or revision as a prefixed path. For example, Id with "abc" sends
	        // "id:abc", and Path leaves the value as given.
	        switch (downloadType) {
	            case DownloadTypeEnum.Id:
	            remotePath = "id:" + remotePath;
	                break;
	            case DownloadTypeEnum.Rev:
	            remotePath = "rev:" + remotePath;
	                break;
	            default:
	                break;
	        }
	
	        // Content endpoints get the token and a percent-encoded {"path": ...} argument in the
	        // query string instead of headers. getPreview switches the endpoint from download to
	        // get_preview.
	        string url = string.Format(@"https://content.dropboxapi.com/2/files/{0}?authorization=Bearer%20{1}&arg=%7B%22path%22%3A%22{2}%22%7D", getPreview ? "get_preview" : "download", Token, _UrlEncode(remotePath));
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.DownloadFile(url, remotePath, localPath, overwriteLocal, success, progress, warning, failure, _Log, RemoveRequest));
	
	        return request.RequestId;
	    }
	
	    public void GetTemporaryLink(string path, System.Action<long, GetTemporaryLinkResult> success, System.Action<long, string> failure) {
	        string url = string.Format(@"{0}", "https://api.dropboxapi.com/2/files/get_temporary_link");
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        param.AddHeader("Content-Type", "application/json");
	        GetTemporaryLinkArg arg = new GetTemporaryLinkArg() { path = path };
	        string postData = JsonUtility.ToJson(arg);
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.Post<GetTemporaryLinkResult>(url, param, postData, success, failure, _Log, RemoveRequest));
	    }
	
	    public void DownloadThumbnail(string remotePath, DownloadTypeEnum downloadType, ThumbnailFormatEnum thumbnailFormat, ThumbnailSizeEnum thumbnailSize, 
	                                  System.Action<long, Texture2D> success, System.Action<long, float> progress, System.Action<long, string> failure) {
	
	        switch (downloadType) {
	            case DownloadTypeEnum.Id:
	                remotePath = "id:" + remotePath;
	                break;
	            case DownloadTypeEnum.Rev:
	                remotePath = "rev:" + remotePath;
	                break;
	            default:
	                break;
	        }
	
	        // The enum names are written as-is into the JSON argument for format and size, so they
	        // must match the values the endpoint accepts.
	        string url = string.Format(@"https://content.dropboxapi.com/2/files/get_thumbnail?authorization=Bearer%20{0}&arg=%7B%22path%22%3A%22{1}%22%2C%22format%22%3A%22{2}%22%2C%22size%22%3A%22{3}%22%7D", Token, _UrlEncode(remotePath), thumbnailFormat.ToString(), thumbnailSize.ToString());
	
	        int width = 0;
	        int height = 0;
	
	        // Gives the pixel size that DownloadThumbnail needs for the texture. For example,
	        // w640h480 gives 640 by 480. An unlisted value leaves both at 0.
	        switch (thumbnailSize) {
	            case ThumbnailSizeEnum.w32h32:
	                width = 32;
	                height = 32;
	                break;
	            case ThumbnailSizeEnum.w64h64:
	                width = 64;
	                height = 64;
	                break;
	            case ThumbnailSizeEnum.w128h128:
	                width = 128;
	                height = 128;
	                break;
	            case ThumbnailSizeEnum.w640h480:
	                width = 640;
	                height = 480;
	                break;
	            case ThumbnailSizeEnum.w1024h768:
	                width = 1024;
	                height = 768;
	                break;
	            default:
	                break;
	        }
	
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.DownloadThumbnail(url, remotePath, width, height, success, progress, failure, _Log, RemoveRequest));
	    }
	
	    public long Upload(string localPath, string remotePath, UploadModeEnum mode, string updateRev, bool autoRename, string clientModified, bool mute,
	                       System.Action<long, Metadata> success, System.Action<long, float> progress, System.Action<long, string> failure) {
	        // JsonUtility writes the mode enum as a plain string, and the steps below reshape that
	        // text for the API.
	        string arg = JsonUtility.ToJson(new UploadArg() { path = remotePath, mode = mode.ToString(), autorename = autoRename, client_modified = clientModified, mute = mute });
	        if (string.IsNullOrEmpty(clientModified))
	        {
	            // JsonUtility always writes client_modified; Dropbox rejects an empty value, so drop it.
	            arg = arg.Replace("\"client_modified\":\"\",", "");
	        }
	        if (mode == UploadModeEnum.update)
	        {
	            // An update upload needs a tagged union with the revision. For example, updateRev
	            // "abc" turns "mode":"update" into "mode":{".tag":"update","update":"abc"}. Other
	            // modes keep the plain string.
	            arg = arg.Replace("\"mode\":\"update\"", "\"mode\":{\".tag\":\"update\",\"update\":\"" + updateRev + "\"}");
	        }
	        string url = string.Format(@"https://content.dropboxapi.com/2/files/upload");
	
	        ParameterCollection param = new ParameterCollection();
	        param.AddHeader("Authorization", "Bearer " + Token);
	        // The file bytes form the body, so the upload arguments travel in the Dropbox-API-Arg
	        // header instead.
	        param.AddHeader("Content-Type", "application/octet-stream");
	        param.AddHeader("Dropbox-API-Arg", arg);
	
	        _Log("Upload arg: " + arg);
	        BoxitRequest request = _AddRequest();
	        StartCoroutine(request.UploadFile(url, param, localPath, remotePath, success, progress, failure, _Log, RemoveRequest));
	
	        return request.RequestId;
	    }
	
		/// <summary>
		/// Starts an asynchronous sync and returns at once. The outcome arrives through success
		/// with None, BackedUp or Restored, or through failure.
		/// </summary>
		public void Sync(string localPath, string remotePath,
	                 System.Action aboutToDownload, System.Action aboutToUpload,
	                 System.Action<long, Metadata, SyncResultEnum> success, System.Action<long, float> progress, System.Action<long, string> failure) {
	        _Log("syncing...");
	        SyncMap map = new SyncMap();
	        map.localPath = localPath;
	        map.remotePath = remotePath;
	        map.aboutToDownload = aboutToDownload;
	        map.aboutToUpload = aboutToUpload;
	        // The metadata request id is stored so _SyncGetMetadataSuccess or
	        // _SyncGetMetadataFailure can find this map. The map must be in _syncMaps by the time
	        // that request completes.
	        map.getMetadataRequestId = GetMetaData(remotePath, false, false, false, _SyncGetMetadataSuccess, _SyncGetMetadataFailure);
	        map.success = success;
	        map.progress = progress;
	        map.failure = failure;
	        _AddSyncMap(map);
	    }
	
	    /// <summary>
	    /// Maps that do not match the id are ignored, so metadata requests not started by Sync pass
	    /// through without effect.
	    /// </summary>
	    private void _SyncGetMetadataSuccess(long requestId, Metadata result) {
	        SyncMap map = _GetSyncMapByGetMetadataRequestId(requestId);
	        if (map != null) {
	            _Log("Sync:GetMetadata success");
	            map.remoteMetadata = result;
	            // Kept on the map so LatestTime can be compared with the server timestamp below.
	            map.localFile = new FileInfo(map.localPath);
	            if (map.localFile.Exists) {
	                // The null check comes first, so ServerLocalTime is never read from a missing
	                // result. A newer local time, or no remote file, sends local to remote.
	                if (result == null || map.LatestTime > result.ServerLocalTime) { // if the remote does not exist OR the local file is newer, then upload. local -> remote, backup
	                    _Log("Sync: Local file exists, but the remote file does not exist or the local file is newer. Uploading...");
	                    map.aboutToUpload();
	                    // Overwrite mode with no revision, no renaming and no client time. The new
	                    // request id replaces the metadata id as the lookup key for the upload
	                    // callback.
	                    map.syncRequestId = Upload(map.localPath, map.remotePath, UploadModeEnum.overwrite, "", false, "", false, _SyncUploadSuccess, map.progress, map.failure);
	                } else if (map.LatestTime < result.ServerLocalTime) { // if the remote file is newer, then download. local <- remote, revert
	                    _Log("Sync: Local file exists, but the remote file is newer. Downloading...");
	                    map.aboutToDownload();
	                    // Downloads by path and overwrites the local file. The warning callback is
	                    // null, so any warnings are not passed on.
	                    map.syncRequestId = Download(map.remotePath, map.localPath, DownloadTypeEnum.Path, true, false, _SyncDownloadSuccess, map.progress, null, map.failure);
	                } else { // time stamps are equal, do nothing
	                    _Log("Sync: Local file exists, but the time stamps are equal. Done.");
	                    map.success(requestId, result, SyncResultEnum.None);
	                    _RemoveSyncMap(map);
	                }
	            } else {
	                // A null result with no local file means there is nothing on either side, so
	                // the sync ends with None.
	                if (result == null) {
	                    _Log("Sync: Local file is missing and so is the remote file. No Sync performed.");
	                    map.success(requestId, result, SyncResultEnum.None);
	                    _RemoveSyncMap(map);
	                } else {
	                    _Log("Sync: Local file is missing. Downloading...");
	                    map.aboutToDownload();
	                    map.syncRequestId = Download(map.remotePath, map.localPath, DownloadTypeEnum.Path, true, false, _SyncDownloadSuccess, map.progress, null, map.failure);
	                }
	            }
	        }
	    }
	
	    /// <summary>
	    /// The sync becomes an upload only when the message contains "path/not_found" and the local
	    /// file exists. Any other failure ends the sync and passes the message through unchanged.
	    /// </summary>
	    private void _SyncGetMetadataFailure(long requestId, string message) {
	        SyncMap map = _GetSyncMapByGetMetadataRequestId(requestId);
	        if (map != null) {
	            // The missing-local case is tested first, so reaching the next branch means the
	            // local file exists and can be uploaded.
	            if (message.Contains("path/not_found") && !File.Exists(map.localPath)) {
	                _Log("Sync: Local file is missing and so is the remote file. No Sync performed.");
	                map.success(requestId, null, SyncResultEnum.None);
	                _RemoveSyncMap(map);
	            } else if (message.Contains("path/not_found")) {
	                _Log("Sync: Remote file is missing. Uploading...");
	                map.aboutToUpload();
	                map.syncRequestId = Upload(map.localPath, map.remotePath, UploadModeEnum.overwrite, "", false, "", false, _SyncUploadSuccess, map.progress, map.failure);
	            } else {
	                // The original request id goes to the caller along with the message.
	                map.failure(requestId, message);
	                _RemoveSyncMap(map);
	            }
	        }
	    }
	
	    /// <summary>
	    /// Found by syncRequestId, which Upload set when the sync moved from metadata to upload.
	    /// </summary>
	    private void _SyncUploadSuccess(long requestId, Metadata result) {
	        SyncMap map = _GetSyncMapBySyncRequestId(requestId);
	        if (map != null) {
	            _Log("Sync: Upload success");
	            // Takes the time from the upload result and reports that result with BackedUp,
	            // before the map is dropped.
	            map.LatestTime = result.ServerLocalTime;
	            map.success(requestId, result, SyncResultEnum.BackedUp);
	            _RemoveSyncMap(map);
	        }
	    }
	
	    /// <summary>
	    /// remoteMetadata is never null here, because downloads start only from branches of
	    /// _SyncGetMetadataSuccess where the result is not null.
	    /// </summary>
	    private void _SyncDownloadSuccess(long requestId, string result) {
	        SyncMap map = _GetSyncMapBySyncRequestId(requestId);
	        if (map != null) {
	            _Log("Sync: Download success");
	            map.LatestTime = map.remoteMetadata.ServerLocalTime;
	            map.success(requestId, map.remoteMetadata, SyncResultEnum.Restored);
	            _RemoveSyncMap(map);
	        }
	    }
	
	    /// <summary>
	    /// Dictionary.Add throws if a RequestId is already registered, so ids must be unique among
	    /// live requests.
	    /// </summary>
	    private BoxitRequest _AddRequest() {
	        BoxitRequest request = new BoxitRequest(RemoveRequest);
	        _requests.Add(request.RequestId, request);
	        return request;
	    }
	
	    /// <summary>
	    /// Linear scan that returns the first match, or null when no sync owns the id.
	    /// </summary>
	    private SyncMap _GetSyncMapByGetMetadataRequestId(long requestId) {
	        for (int i = 0; i < _syncMaps.Count; i++) {
	            if (_syncMaps[i].getMetadataRequestId == requestId)
	                return _syncMaps[i];
	        }
	        return null;
	    }
	
	    private SyncMap _GetSyncMapBySyncRequestId(long requestId) {
	        for (int i = 0; i < _syncMaps.Count; i++) {
	            if (_syncMaps[i].syncRequestId == requestId)
	                return _syncMaps[i];
	        }
	        return null;
	    }
	
	    /// <summary>
	    /// A request that is already gone from _requests is skipped without error, but Dispose is
	    /// still called every time.
	    /// </summary>
	    public void RemoveRequest(BoxitRequest request) {
	        if (_requests.ContainsKey(request.RequestId)) {
	            _requests.Remove(request.RequestId);
	        }
	        request.Dispose();
	        request = null;
	    }
	
	    private void _AddSyncMap(SyncMap syncMap) {
	        _syncMaps.Add(syncMap);
	    }
	
	    /// <summary>
	    /// List.Remove does nothing if the map is already gone, so a second removal is harmless.
	    /// </summary>
	    private void _RemoveSyncMap(SyncMap syncMap) {
	        _syncMaps.Remove(syncMap);
	        syncMap = null;
	    }
	
	    private void _Log(string text) {
	    }

        /// <summary>
        /// Example: "My File.txt" becomes "My%20File.txt". A literal plus is escaped as %2B first,
        /// so the replacement changes only the encoded spaces.
        /// </summary>
        private string _UrlEncode(string value) {
            return WWW.EscapeURL(value).Replace("+", "%20"); // because espaces for filenames with "+" used by dropbox api are somehow not processed correctly. Unity assumes on space when there's a '+'
        }
	}
}
