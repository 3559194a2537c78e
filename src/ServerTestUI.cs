/*
 * Builds a test screen with one button that posts a small JSON message to a local server and logs
 * the decoded reply. OnEnable creates the MainThread instance, which the button handler later uses
 * to run the SendPostWithJson coroutine. The coroutine adds the mode as a messageType query
 * parameter and waits for the post. It then parses the body as a SwitchModeResponse and passes it
 * to the callback.
 */
using System;
using System.Collections;
using BraneVio;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

[RequireComponent(typeof(SimpleUiScreen))]
public class ServerTestUI : MonoBehaviour, UiScreen
{
    private void OnEnable()
    {
        // init main thread instance
        MainThread.getInstance(); 
    }


    IEnumerator SendPostWithJson(string url, string mode, object msgToSend, Action<SwitchModeResponse> resp)
    {
        UnityWebRequest www = new UnityWebRequest(url + "?messageType=" + mode);
        // The coroutine resumes here only after the request has been sent and its response
        // received.
        yield return www.SendPostWithJson(msgToSend);

        SwitchModeResponse resp2 = www.GetResponseAsJson<SwitchModeResponse>();
        // The null-conditional operator skips the call when no callback was passed.
        resp?.InvokeIfNotNull(resp2);
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        target.aEx_addChild(
            //caption
            f.newDefaultVerticalScreen(ui, target, "Server Test UI")
            
            
             .aEx_addChild(
                            f.newButton("SEND Idle Message to plugin server", delegate(GameObject go)
                            {
                                MyTestMessage msgToSend = new MyTestMessage
                                {
                                    a = "Aaaaa",
                                    b = 123456
                                };
                                // The button's arguments send mode IdleMode, so the query string
                                // ends in messageType=IdleMode.
                                MainThread.getInstance().StartCoroutine(SendPostWithJson("http://localhost:5688/api/", "IdleMode", msgToSend, delegate(SwitchModeResponse resp) {
                                    Log.e("response="+resp.status+",mode="+resp.mode+",message="+resp.message);
                                }));
                            })
                            
                        )
            );
    }
}

/// <summary>
/// Payload object passed to SendPostWithJson as the message to send.
/// </summary>
internal class MyTestMessage
{
    public string a;
    public int b;
}
