/*
 * Downloads url in a coroutine started from Start. The coroutine waits for completion and logs the
 * error on a network or HTTP failure; otherwise it reads the bytes and discards them. There are
 * two variants: downloadV1 sets a one-second timeout and yields on Send, while downloadV2 calls
 * SendV2 and polls isDone. Start only runs downloadV2.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

public class TimeoutTest : MonoBehaviour
{
    /// What is downloaded (a setting, so that a run here can point it at this machine).
    public string url = "http://ipv4.download.thinkbroadband.com/512MB.zip";

    void Start()
    {
        MainThread.getInstance();

        var www = UnityWebRequest.Get(url);

        StartCoroutine(downloadV2(www));
    }
    
    private System.Collections.IEnumerator downloadV1(UnityWebRequest www)
    {
        // UnityWebRequest.timeout is in seconds, so the request aborts after 1 s without
        // finishing.
        www.timeout = 1;
        yield return www.Send();

        if (www.isNetworkError || www.isHttpError)
        {
            Log.e(www.error);
        }
        else
        {
            var data = www.downloadHandler.data;
        }
    }

    private System.Collections.IEnumerator downloadV2(UnityWebRequest www)
    {
        www.SendV2(1000);

        // WaitUntil re-checks isDone once per frame.
        yield return new WaitUntil(() => www.isDone);

        if (www.isNetworkError || www.isHttpError)
        {
            Log.e(www.error);
        }
        else
        {
            var data = www.downloadHandler.data;
        }
    }
}
