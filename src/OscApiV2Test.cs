/*
 * Manual test harness for an OscApiV2 camera connection that Start adds, so Start must run first.
 * Each public method is wired to a control and checks the connection before talking to the camera.
 */
using System;
using UcJobWalk.Osc;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using System.Threading.Tasks;
using GalroLia.Osc;

public class OscApiV2Test : MonoBehaviour
{
    Cam360Connection osc;
    void Start() {
        osc = gameObject.AddComponent<OscApiV2>();
    }

    public bool HDR;
    
    
    public void connect() {
        osc.connect(() => {
            Debug.Log("Camera connected");
        }, retryCounter: 120, (() => {
            Debug.Log("Camera connection error");
        }));
    }
    
    public void getInfo() {
        if (osc.isConnectedToCamera()) {
            osc.getAllCamErrors(errors => {
                Debug.Log(errors);
            });
        } else {
            Debug.Log("Camera not connected");
        }
    }

    /// <summary>
    /// Starts as an empty action so abortCapture does nothing before any capture; takePicture
    /// receives it by ref and can replace it with a cancel for the running capture.
    /// </summary>
    Action cancelAction = () => { };
    public void abortCapture() {
        cancelAction?.InvokeIfNotNull();
    }

    public void capture() {
        if (osc.isConnectedToCamera()) {
            osc.takePicture(img => {
            },  progress => {
                Debug.Log("Image progress:" + progress);
            }, error => {
                Debug.Log("Image error:" + error);
            }, ref cancelAction);
        }
    }

    public void GetLatestURL() {
        GetLatestURLInt().LogTaskErrors();
    }

    private async Task GetLatestURLInt() {
        if (osc.isConnectedToCamera()) {
            // The cast holds because Start adds an OscApiV2; 7 is passed as the retry argument.
            await ((OscApiV2) osc).FindLatestVideoWithRetry(7);
        }
    }

    public void setHDR() {
        if (osc.isConnectedToCamera()) {
            // Sends the current value and then flips it, so the Inspector shows what the next call
            // will send: starting from false, successive calls send false, true, false.
            osc.setHdrMode(HDR);
            HDR = !HDR;
        }
    }

    void Update() {
            
    }
}
