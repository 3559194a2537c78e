using System;
using System.Collections;
using RenraVo.SimpleUi.Util;
using UcRest;
using UnityEngine.Networking;

/// The pending answer of a request sent with SendV2. When it ends: a request that got no answer
/// goes to onError and onErrorV2; one that got an answer goes to onResult, then, with an HTTP error
/// status, to onError and onErrorV2, else to the onSuccess callback with the body read as the asked
/// type (the request itself, its text, its bytes, or JSON). Callbacks run on the main thread.
public class UnityWebResponse
{
    public readonly UnityWebRequest request;
    public Action<Exception> onError;
    public Action<UnityWebRequest> onErrorV2;
    public Action<UnityWebRequest> onResult;
    public Action<float> onProgress;
    private Action<UnityWebRequest> success;

    public UnityWebResponse(UnityWebRequest request)
    {
        this.request = request;
    }

    public UnityWebResponse onSuccess<T>(Action<T> callback)
    {
        success = req => callback(read<T>(req));
        return this;
    }

    public UnityWebResponse setOnError<E>(Action<E> callback) where E : Exception
    {
        onError = e => callback(e as E ?? (E)Activator.CreateInstance(typeof(E), e.Message));
        return this;
    }

    private static T read<T>(UnityWebRequest req)
    {
        if (typeof(T) == typeof(UnityWebRequest)) return (T)(object)req;
        if (typeof(T) == typeof(string)) return (T)(object)req.downloadHandler?.text;
        if (typeof(T) == typeof(byte[])) return (T)(object)req.downloadHandler?.data;
        return Rest.castTo<T>(req.downloadHandler?.text);
    }

    internal IEnumerator run()
    {
        var op = request.SendWebRequest();
        while (!op.isDone) {
            if (onProgress != null) onProgress(request.method == "GET" ? request.downloadProgress : request.uploadProgress);
            yield return null;
        }
        if (request.isNetworkError) {
            fail(new Exception(request.method + " " + request.url + " failed: " + request.error));
            yield break;
        }
        if (onResult != null) onResult(request);
        if (request.isHttpError) {
            fail(new Exception(request.method + " " + request.url + " failed: " + request.responseCode + " " + request.error));
            yield break;
        }
        if (onProgress != null) onProgress(1f);
        if (success == null) yield break;
        try {
            success(request);
        } catch (Exception e) {
            fail(e);
        }
    }

    private void fail(Exception e)
    {
        if (onErrorV2 != null) onErrorV2(request);
        if (onError != null) onError(e);
        else if (onErrorV2 == null) Log.e(e);
    }
}

public static class UnityWebRequestSendV2Extensions
{
    /// Sends the request with a timeout in milliseconds and gives back its pending answer; the
    /// callbacks set on it in this frame are the ones called.
    public static UnityWebResponse SendV2(this UnityWebRequest self, int timeout = 30000)
    {
        self.timeout = Math.Max(1, timeout / 1000);
        var response = new UnityWebResponse(self);
        MainThread.InvokeAsync(() => MainThread.startCoroutine(response.run()));
        return response;
    }
}
