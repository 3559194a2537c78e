/*
 * Drives a 360 camera by hand through the Cam360Connection interface, backed by an InstaOneXOSC
 * component that Start adds, so Start must run before any other method. Each public method is a
 * button entry that starts an async task and hands it to LogTaskErrors instead of awaiting it, so
 * calls return at once and failures land in the log. StopVideo stores the capture result in a
 * shared field, and TransferFile and ShowMetadata do nothing until that field is set. The expected
 * order is therefore Connect, StartVideo, StopVideo, then transfer or metadata.
 */
using System;
using UcJobWalk.Osc;
using UcJobWalk.Osc.OscV2;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using GalroLia.Osc;

public class InstaOneXOSCTest : MonoBehaviour
{
    Cam360Connection osc;
    void Start() {
        osc = gameObject.AddComponent<InstaOneXOSC>();
    }

    string getPersistentDataPath() {
        return Application.persistentDataPath;
    }

    public void Connect() {
        // Connection is tried up to 120 times; success logs and shows a toast, while failure only
        // logs.
        osc.connect(() => {
            Debug.Log("Camera connected");
            Toast.show("Camera connected");
        }, retryCounter: 120, (() => {
            Debug.Log("Camera connection error");
        }));
    }

    public void StartVideo() {
        StartVideoInt().LogTaskErrors();
    }

    private async System.Threading.Tasks.Task StartVideoInt() {
        if (osc.isConnectedToCamera()) {
            await osc.StartRecording();
        }
    }

    CameraCaptureResult cameraCaptureResult;

    public void StopVideo() {
        StopVideoInt().LogTaskErrors();
    }

    private async System.Threading.Tasks.Task StopVideoInt() {
        if (osc.isConnectedToCamera()) {
            cameraCaptureResult = await osc.StopRecording();
        }
    }

    public void TransferFile() {
        TransferFileInt().LogTaskErrors();
    }
    
    private async System.Threading.Tasks.Task TransferFileInt() {
        Debug.Log($"Saving video to {Application.persistentDataPath}");
        if (cameraCaptureResult != null) {
            // The format gives 18 digits (four for the year, two each for month, day, 24-hour
            // hour, minute and second, then four fractional digits), so repeated transfers get
            // distinct file names.
            var timestamp = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            var filepath = $"{getPersistentDataPath()}/recording-{timestamp}.mp4";
            await osc.SaveVideo(cameraCaptureResult, new FileX(filepath), (progress => {
                Debug.Log($"Progress; {progress}");
            }));
        }
    }

    public void ShowMetadata() {
        ShowMetadataInt().LogTaskErrors();
    }

    private async System.Threading.Tasks.Task ShowMetadataInt() {
        if (osc.isConnectedToCamera() && cameraCaptureResult != null) {
            var metadataResult = await osc.GetMetadata(cameraCaptureResult);
            Debug.Log(metadataResult.fileUrl);
        }
    }
}
