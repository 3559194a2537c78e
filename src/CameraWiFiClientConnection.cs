/*
 * Talks to a camera over HTTP on its Wi-Fi address. OSC-style JSON commands go to the camera's
 * execute, info and state paths, and a plugin on the camera is reached on a separate port for its
 * settings and configured-check endpoints. init must run before any request, since it sets the
 * address, credentials and plugin package, and instance() fetches the component through
 * Singleton.instance. Camera commands go through sendRequest, which sends first without
 * credentials; on a 401 or an error it stores the WWW-Authenticate challenge and resends with a
 * digest Authorization header built from that challenge's nonce. Plugin polling and configuration
 * retry on MainThread timers while a progress screen shows the attempt count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UcJobWalk.Osc.OscV2;
using UcJobWalk.Osc;
using UcRest;
using UnityEngine;
using UnityEngine.Networking;
using RenraVo.SimpleUi.Util;
using System.Collections;


public class CameraWiFiClientConnection : MonoBehaviour {

    /// <summary>
    /// URLs are built by plain concatenation as protocol + ipAddr + path for camera commands; the
    /// plugin endpoints apiSettings and apiIsConfigured also insert port.
    /// </summary>
    private string protocol = "http://";
    private string port = ":8888";
    private string executeCommand = "/osc/commands/execute";
    private string camInfoCommand = "/osc/info";
    private string stateCommand = "/osc/state";
    private string apiSettings = "/api/settings";
    private string apiIsConfigured = "/api/isConfigured";

    /// <summary>
    /// Compared with a response's state field; isPluginInstalled only trusts a plugin list whose
    /// state equals this value.
    /// </summary>
    internal static string DONE = "done";
    internal static string EVENT_CONNECTING_PROGRESS = "connecting progress";

    private string username;
    private string password;
    private string ipAddr;
    private string pluginPackageName;

    /// <summary>
    /// Raw challenge from the last WWW-Authenticate response header, shared by all requests. While
    /// null or empty, sendRequest first sends without credentials to obtain one. init,
    /// deleteAuthHeader and a failed password check clear it, and each successful authenticated
    /// response may replace it.
    /// </summary>
    private string wwwAuthenticateHeader;
    public const string defaultIpAddr = "192.168.1.1";

    public Action onCancel;

    public static CameraWiFiClientConnection instance(bool createIfNull = true)
    {
        return Singleton.instance<CameraWiFiClientConnection>(createIfNull);
    }

    /// <summary>
    /// Clears the cached challenge so a new address or new credentials start a fresh handshake
    /// instead of reusing another camera's nonce.
    /// </summary>
    public void init(string username, string password, string ipAddr, string pluginPackageName, Action onCancel = null)
    {
        this.onCancel = onCancel;
        this.username = username;
        this.password = password;
        this.ipAddr = ipAddr;
        this.pluginPackageName = pluginPackageName;
        this.wwwAuthenticateHeader = null;
    }

    ~CameraWiFiClientConnection()
    {
    }

    /// <summary>
    /// Leaves the cached challenge in place, so the next authenticated request digests the new
    /// password against the old nonce.
    /// </summary>
    public void setPassword(string password)
    {
        this.password = password;
    }

    public string getConfigurationUrl()
    {
        return protocol + this.ipAddr + this.port;
    }

    /// <summary>
    /// Posts camera._listPlugins and reports true only when some listed plugin's packageName equals
    /// the one given to init. A state other than DONE, null results or an empty list all report
    /// false; request failures go to onErr instead.
    /// </summary>
    public void isPluginInstalled(Action<bool> isInstalled, Action<Exception> onErr)
    {
        string uri = protocol + this.ipAddr + this.executeCommand;
        Dictionary<string, object> mp = new Dictionary<string, object>();
        mp.Add("name", "camera._listPlugins");

        string jsonBody = Rest.jsonWriter.Write(mp);
        sendRequest<OscListPluginResponse>((resp) =>
        {
            if(resp != null && resp.state == DONE && resp.results != null && resp.results.plugins.isNullOrEmpty() == false)
            {
                bool found = false;
                resp.results.plugins.ForEach((plugin)=>
                {
                    if(plugin.packageName == this.pluginPackageName)
                    {
                        found = true;
                    }
                });
                isInstalled?.Invoke(found);
            } 
            else
            {
                isInstalled?.Invoke(false);
            }
        }, onErr, uri, jsonBody, "POST");
    }

    /// <summary>
    /// One Stopwatch is started here and passed through every retry, so the 20-second limit covers
    /// the whole polling run, including time spent waiting for responses.
    /// </summary>
    internal void isPlugginRunning(Action<bool> onResult, int retry = 0, int maxRetry = 10)
    {
        var timer = new Stopwatch();
        timer.Restart();
        isPlugginRunningRecursiveCheck(onResult, retry, maxRetry, timer);
    }

    private void isPlugginRunningRecursiveCheck(Action<bool> onResult, int retry, int maxRetry, Stopwatch timer)
    {
        var progressKey = "isPlugginRunningCheck";
        // Progress is integer percent of attempts used: with maxRetry 10 and retry 3 it shows 30
        // and the label "4/10".
        ProgressScreen.showProgress(progressKey, retry * 100 / maxRetry, true, Tex.t("Connecting.. ({0}) - Hold 'Mode' button on your camera for 2 seconds to start plugin!", (retry + 1) + "/" + maxRetry));
        sendIsConfiguredRestRequestToPlugin((isPluginRunning) => 
        {
            if (isPluginRunning == false)
            {
                retry++;
                // retry is incremented before the test, so with maxRetry 10 there are at most 10
                // checks. Polling also ends early once 20 s have passed since isPlugginRunning
                // started.
                if (retry < maxRetry && timer.ElapsedMilliseconds < 20000)
                {
                    // The next check is scheduled one second later on the main thread instead of
                    // being called directly.
                    MainThread.getInstance().execAfterXSec(1.0f, () => isPlugginRunningRecursiveCheck(onResult, retry, maxRetry, timer));
                }
                else
                {
                    ProgressScreen.showProgress(progressKey, 100);
                    onResult?.Invoke(isPluginRunning);
                }
            }
            else
            {
                ProgressScreen.showProgress(progressKey, 100);
                onResult?.Invoke(isPluginRunning);
            }
        });
    }

    /// <summary>
    /// Reports true only for a 200 status. Any error or other status reports false, and nothing is
    /// passed to an error callback, so the polling caller simply retries.
    /// </summary>
    private void sendIsConfiguredRestRequestToPlugin(Action<bool> onResult)
    {
        var uri = protocol + this.ipAddr + port + apiIsConfigured;
        var req = UnityWebRequest.Get(uri);
        var response = req.SendV2(61000);
        response.onError = (e) =>
        {
            Log.e("uri=" +uri+",error=" + e);
            onResult?.Invoke(false);
        };

        response.onResult = (resp) =>
        {
            onResult?.Invoke(resp.responseCode == 200);
        };
    }

    /// <summary>
    /// start true sends the action "boot"; false sends "finish".
    /// </summary>
    public void startOrStopPlugin(bool start, Action<OscPluginResponse> onPluginStarted, Action<Exception> onErr)
    {
        string uri = protocol + this.ipAddr + this.executeCommand;
        Dictionary<string, string> pm = new Dictionary<string, string> ();
        pm.Add ("action", start ? "boot" : "finish");

        Dictionary<string, object> mp = new Dictionary<string, object>();
        mp.Add("name", "camera._pluginControl");
        mp.Add("parameters", pm);

        string jsonBody = Rest.jsonWriter.Write(mp);
        sendRequest<OscPluginResponse>(onPluginStarted, onErr, uri, jsonBody, "POST");
    }

    /// <summary>
    /// Sends camera.setOptions with the sleepDelay option through the same authenticated path as
    /// the other camera commands.
    /// </summary>
    public void disableSleepMode(Action<OscPluginResponse> onPluginStarted, Action<Exception> onErr)
    {
        var uri = protocol + ipAddr + executeCommand;
        var opts = new Dictionary<string, int>() { { "sleepDelay", 65535 } };
        Dictionary<string, object> req = new Dictionary<string, object>() { { "options", opts } };
        var map = new Dictionary<string, object>() { { "name", "camera.setOptions" }, {"parameters", req} };
        var jsonBody = Rest.jsonWriter.Write(map);
        sendRequest(onPluginStarted, onErr, uri, jsonBody, "POST");
    }

    /// <summary>
    /// Selects pluginPackageName through camera._setPlugin; boot and force are sent as the strings
    /// "true" and "false", not as JSON booleans.
    /// </summary>
    public void setPlugin(Action<OscPluginResponse> onPluginSet, Action<Exception> onErr)
    {
        string uri = protocol + this.ipAddr + this.executeCommand;
        Dictionary<string, string> pm = new Dictionary<string, string> ();
        pm.Add ("packageName", pluginPackageName);
        pm.Add ("boot", "true");
        pm.Add ("force", "false");

        Dictionary<string, object> mp = new Dictionary<string, object>();
        mp.Add("name", "camera._setPlugin");
        mp.Add("parameters", pm);

        string jsonBody = Rest.jsonWriter.Write(mp);
        sendRequest<OscPluginResponse>(onPluginSet, onErr, uri, jsonBody, "POST");
    }

    /// <summary>
    /// Posts the project values as form fields to the plugin's settings endpoint, allowing up to 5
    /// attempts through the private overload.
    /// </summary>
    internal void configureCamera(string projectId, string slideId, string projectPw, string jsessionId, Action<bool> onConfigured, Action<Exception> onErr)
    {
        var uri = protocol + ipAddr + port + apiSettings;

        WWWForm formParams = new WWWForm();
        formParams.AddField("aaa", "aaa");
        formParams.AddField("JSESSIONID", jsessionId);
        formParams.AddField("projectPassword", projectPw);
        formParams.AddField("projectRoomId", slideId);
        formParams.AddField("projectUrl", projectId);
        formParams.AddField("zzz", "zzz");

        this.configureCamera(onConfigured, onErr, uri, formParams, 0, 5);
    }

    /// <summary>
    /// Each failure waits 1.5 s and tries again with the same form. After maxRetry failures only
    /// the last exception reaches onErr. With maxRetry 5, attempts run with retry 0 to 4, and
    /// progress shows 0, 20, 40, 60 and 80.
    /// </summary>
    private void configureCamera(Action<bool> onFinished, Action<Exception> onErr,string uri, WWWForm formParams, int retry, int maxRetry)
    {
        var progressKey = "configureCamera";
        ProgressScreen.showProgress(progressKey, retry * 100 / maxRetry, true, Tex.t("Saving.. (") + (retry + 1) + "/ " + maxRetry + ")");
        this.setupCameraConfiguration(formParams, uri,
        (isConfigured) =>
        {
            ProgressScreen.showProgress(progressKey, 100);
            onFinished?.Invoke(isConfigured);
        },
        (e) =>
        {
            retry++;
            if (retry < maxRetry)
            {
                MainThread.getInstance().execAfterXSec(1.5f, () => configureCamera(onFinished, onErr, uri, formParams, retry, maxRetry));
            }
            else
            {
                ProgressScreen.showProgress(progressKey, 100);
                onErr?.Invoke(e);
            }
        });
    }

    /// <summary>
    /// A non-200 status is turned into an exception so the retry loop in configureCamera treats it
    /// like a transport failure; success always reports true.
    /// </summary>
    private void setupCameraConfiguration(WWWForm formParams, string uri, Action<bool> onSucc, Action<Exception> onErr)
    {
        var req = UnityWebRequest.Post(uri, formParams);
        req.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
        req.SetRequestHeader("accept-charset", "UTF-8");
        var resp = req.SendV2(61000);
        resp.onError = onErr;
        resp.onResult = (req) =>
        {
            if (req.responseCode != 200)
            {
                Log.e("uri:" + uri +",response code=" + req.responseCode + ",err=" + req.error);
                onErr?.Invoke(new Exception("response code=" + req.responseCode + ",err=" + req.error));
                return;
            }

            onSucc?.Invoke(true);
        };
    }

    /// <summary>
    /// Reads the plugin's configured state as JSON. A non-200 status goes to onErr with req.error
    /// as the message.
    /// </summary>
    internal void isConfigured(Action<OscIsConfiguredResponse> isConfiguredResp, Action<Exception> onErr)
    {
        var uri = protocol + ipAddr + port + apiIsConfigured;
        var req = UnityWebRequest.Get(uri);
        req.setJsonBody("{}");
        var resp = req.SendV2(61000);
        // A reply with a status reaches onResult, which reports its errors itself.
        resp.onError = (e) =>
        {
            if (req.isNetworkError) onErr?.Invoke(e);
        };
        resp.onResult = (req) =>
        {
            if (req.responseCode != 200)
            {
                Log.e("uri=" + uri + ",response code=" + req.responseCode + ",err=" + req.error);
                onErr?.Invoke(new Exception(req.error));
                return;
            }
            else if (req.downloadHandler != null && req.downloadHandler.text.isNullOrEmpty() == false)
            {
                var jsonResp = req.downloadHandler.text;
                var thetaResp = IO.newDefaultJsonReader().Read<OscIsConfiguredResponse>(jsonResp);
                isConfiguredResp?.Invoke(thetaResp);
            }
        };
    }

    /// <summary>
    /// Reports true only when the model equals RICOH_THETA_V and the firmware number is at least
    /// FIRMWARE_MIN; a null response reports false.
    /// </summary>
    internal void isValidForLivestream(Action<bool> valid, Action<Exception> onError)
    {
        var uri = protocol + ipAddr + camInfoCommand;
        this.sendRequest<OscGetInfoResp>((resp) =>
        {
            if (resp == null)
            {
                valid?.Invoke(false);
                return;
            }

            bool check = true;
            check &= resp.model == RICOH_THETA_V;
            var fwStr = resp.firmwareVersion;
            // The version must have at least three dot-separated numeric parts, which are joined
            // without dots: "2.20.1" becomes 2201, which passes; "2.1.0" becomes 210, which fails.
            var fwNr = fwStr.Split(".");
            fwStr = fwNr[0] + fwNr[1] + fwNr[2];
            check &= int.Parse(fwStr) >= FIRMWARE_MIN;

            valid?.Invoke(check);
        }, onError, uri, "{}", "GET");
    }

    /// <summary>
    /// Besides the model check, this string is the realm hashed into the digest credentials.
    /// </summary>
    private const string RICOH_THETA_V = "RICOH THETA V";
    private const int FIRMWARE_MIN = 2200;

    /// <summary>
    /// Any parsed state counts as a correct password. On error the challenge is cleared so the next
    /// request starts a new handshake.
    /// </summary>
    internal void checkPasswordOld(Action<bool> onPwChecked)
    {
        var uri = protocol + ipAddr + stateCommand;
        this.sendRequest<OscState>((state) =>
        {
            onPwChecked?.Invoke(state != null);
        }, (e) =>
        {
            wwwAuthenticateHeader = null;
            onPwChecked?.Invoke(false);
        }, uri, "{}", "POST");
    }

    /// <summary>
    /// Same check as checkPasswordOld, but with a GET to the info path and no body. A 200 reply
    /// with an empty body invokes no callback.
    /// </summary>
    internal void checkPassword(Action<bool> onPwChecked)
    {
        var uri = protocol + ipAddr + camInfoCommand;
        this.sendRequest<OscGetInfoResp>((state) =>
        {
            onPwChecked?.Invoke(state != null);
        }, (e) =>
        {
            wwwAuthenticateHeader = null;
            onPwChecked?.Invoke(false);
        }, uri, null, "GET");
    }

    /// <summary>
    /// Coroutine that waits timeoutInS seconds and then calls completion; it has to be started with
    /// StartCoroutine to run.
    /// </summary>
    private IEnumerator waitForAuthHeader(float timeoutInS, Action completion)
    {
        yield return new WaitForSeconds(timeoutInS);
        completion?.Invoke();
    }

    internal void deleteAuthHeader()
    {
        this.wwwAuthenticateHeader = null;
    }

    /// <summary>
    /// Entry point for camera commands. With a cached challenge it goes straight to the digest
    /// request. Otherwise an unauthenticated request is sent first, and its 401 or error supplies
    /// the challenge.
    /// </summary>
    private void sendRequest<T>(Action<T> onSucc, Action<Exception> onErr, string uri, string jsonBody, string httpMethod)
    {
        if (this.wwwAuthenticateHeader.isNullOrEmpty() == true)
        {
            //there is no authorization header, so first we need to send a request without auth header. after the request gets denied by 401 we have the needed auth header for further requests
            var req = createRequest(uri, jsonBody, httpMethod);
            var response = req.SendV2(61000);
            // An error also leads to generateAuthHeader, which looks for a challenge in whatever
            // headers the failed request received; if none is found, the original error is
            // reported.
            response.onError = (e) =>
            {
                Log.e("unauthorized request had an error, will try to authorize now", e);
                this.generateAuthHeader(onSucc, onErr, uri, jsonBody, httpMethod, e, req);
            };

            response.onResult = (resp) =>
            {
                if (resp.responseCode == 401)
                {
                    //requires auth. get auth header for this container (ip:port)
                    this.generateAuthHeader(onSucc, onErr, uri, jsonBody, httpMethod, new Exception("Failed to authenticate camera"), req);
                    return;
                }
                else if (resp.downloadHandler != null && resp.downloadHandler.text.isNullOrEmpty() == false)
                {
                    var respObj = Rest.jsonReader.Read<T>(resp.downloadHandler.text);
                    onSucc?.Invoke(respObj);
                }
            };
        }
        else
        {
            this.sendRequestWithAuthHeader<T>(uri, jsonBody, onSucc, onErr, httpMethod);
        }
    }

    /// <summary>
    /// Takes the challenge from the response to the unauthenticated request, caches it and resends
    /// with credentials. Missing headers pass on the caller's exception; a missing WWW-Authenticate
    /// header wraps it.
    /// </summary>
    private void generateAuthHeader<T>(Action<T> onSucc, Action<Exception> onErr, string uri, string jsonBody, string httpMethod, Exception e, UnityWebRequest request)
    {
        if(request == null)
        {
            Log.e("generateAuthHeader called with request being null / terminated");
        }
        Dictionary<string, string> headers = request.GetResponseHeaders();
        if (headers == null)
        {
            UnityEngine.Debug.LogWarning("response headers is null!");
            onErr?.Invoke(e);
            return;
        }
        // A null result means there is no challenge to answer, so the request fails instead of
        // being resent.
        var header = headers.TryGetValue("WWW-Authenticate");
        if (header != null)
        {
            this.wwwAuthenticateHeader = header;
        }
        else
        {
            onErr?.Invoke(new Exception("WWW-Authenticate response header was missing", e));
            return;
        }
        this.sendRequestWithAuthHeader(uri, jsonBody, onSucc, onErr, httpMethod);
    }

    /// <summary>
    /// Builds a fresh digest for each request, because the cnonce is random every time. Any error
    /// text on the result goes to onErr; otherwise the challenge is refreshed before the body is
    /// parsed as T.
    /// </summary>
    private void sendRequestWithAuthHeader<T>(string uri, string jsonBody, Action<T> onSucc, Action<Exception> onErr, string httpMethod)
    {
        if (this.wwwAuthenticateHeader.isNullOrEmpty() == true)
        {
            Log.e("wwwAuthenticateHeader is null or empty! can't do authentication");
        }
        // The nonce comes from the cached challenge, and the full URL, including scheme and host,
        // is what gets hashed as the digest uri.
        string authHeader = CameraWiFiClientConnection.getAuthHeaders(this.username, this.password, this.wwwAuthenticateHeader, uri, httpMethod);
        UnityWebRequest request = createRequest(uri, jsonBody, httpMethod);
        request.SetRequestHeader("Authorization", authHeader);
        request.SetRequestHeader("AUTHORIZATION", authHeader);
        var resp = request.SendV2(61000);
        resp.onResult = (resp) =>
        {
            if(resp.error.isNullOrEmpty() == false)
            {
                Log.e("Invalid auth header");
                onErr?.Invoke(new Exception("sendRequestWithAuthHeader: response code=" + resp.responseCode + ",error=" + resp.error));
                return;
            }

            // Keeps the newest challenge the camera sent so the following request digests against
            // the current nonce.
            this.updateAutheHeader(resp);
            if (resp.downloadHandler != null && resp.downloadHandler.text.isNullOrEmpty() == false)
            {
                var respObj = Rest.jsonReader.Read<T>(resp.downloadHandler.text);
                onSucc?.Invoke(respObj);
            }
        };
        resp.onError = (err) =>
        {
            onErr?.Invoke(new Exception("sendRequestWithAuthHeader: resp code: " + request.responseCode + ", exc=" + err));
        };
    }

    /// <summary>
    /// Keeps the old challenge when the response carries none. Exceptions are logged and swallowed
    /// so a header read failure cannot stop the success callback in sendRequestWithAuthHeader.
    /// </summary>
    private void updateAutheHeader(UnityWebRequest resp)
    {
        try
        {
            var newAuthHeader = resp.GetResponseHeader("WWW-Authenticate");

            if (newAuthHeader != null)
            {
                this.wwwAuthenticateHeader = newAuthHeader;
            }
        }
        catch (Exception e)
        {
            Log.e(e);
        }
    }

    /// <summary>
    /// A body is attached only when jsonBody is non-empty, so the GET calls passing null or "{}"
    /// differ. A buffer download handler is added when missing so downloadHandler.text can be read
    /// later.
    /// </summary>
    private static UnityWebRequest createRequest(string uri, string jsonBody, string httpMethod)
    {
        UnityWebRequest request = new UnityWebRequest(uri, httpMethod);
        if (jsonBody.isNullOrEmpty() == false)
        {
            request.setJsonBody(jsonBody);
        }
        if (request.downloadHandler == null)
        {
            request.downloadHandler = new DownloadHandlerBuffer();
        }

        return request;
    }

    /// <summary>
    /// Returns the 16-byte MD5 digest as 32 lowercase hex characters, the form the digest response
    /// expects.
    /// </summary>
    private static string GetMD5(string s)
    {
        MD5 md5 = MD5.Create();
        byte[] inputBytes = Encoding.UTF8.GetBytes(s);
        byte[] hash = md5.ComputeHash(inputBytes);
        return BitConverter.ToString(hash).Replace("-", String.Empty).ToLower();
    }

    /// <summary>
    /// Returns the SHA-1 digest as 40 lowercase hex characters.
    /// </summary>
    private static string GetSHA1(string s)
    {
        using (SHA1 sha1 = SHA1.Create())
        {
            return String.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(d => d.ToString("x2"))).ToLower();
        }
    }

    /// <summary>
    /// Computes HA1 = MD5(username:realm:password), HA2 = MD5(method:uri) and response =
    /// MD5(HA1:nonce:nc:cnonce:"auth":HA2). The nonce count is fixed at 00000001 for every request.
    /// The cnonce is 8 random bytes written as 16 hex characters.
    /// </summary>
    private static string getDigestAuthentication(string username, string password, string nonce, string uri, string httpMethod)
    {

        byte[] cnonceBuffer = new byte[8];
        System.Security.Cryptography.RandomNumberGenerator.Create().GetBytes(cnonceBuffer);
        var cnonce = BitConverter.ToString(cnonceBuffer).Replace("-", String.Empty).ToLower();

        var ha1 = GetMD5(string.Format("{0}:{1}:{2}", username, RICOH_THETA_V, password));
        var ha2 = GetMD5(httpMethod + ":" + uri);
        var enc = GetMD5(string.Format("{0}:{1}:{2}:{3}:{4}:{5}", ha1, nonce, "00000001", cnonce, "auth", ha2));
        return "Digest username=\"" + username + "\", realm=\"RICOH THETA V\", nonce=\"" + nonce + "\", uri=\"" + uri + "\", algorithm=MD5, response=\"" + enc + "\", qop=\"auth\", nc=00000001, cnonce=\"" + cnonce + "\"";
    }

    private static string getAuthHeaders(string username, string password, string header, string uri, string httpMethod)
    {
        return getDigestAuthentication(username, password, getNonceFromServerResponse(header), uri, httpMethod);
    }

    private static string getNonceFromServerResponse(string header)
    {
        // Takes the text after the first nonce=" and keeps it up to the next double quote: for
        // Digest realm="r", nonce="abc123", qop="auth" this returns abc123.
        var responseHeaders = header.SubstringAfter("nonce=\"").Split('\"');
        return responseHeaders.First().ToString();
    }
}
