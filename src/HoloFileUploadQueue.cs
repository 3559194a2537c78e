/*
 * Runs file uploads through one MonoBehaviour singleton so that only one HoloRestHelper.uploadFile
 * call is in flight at a time. The two static add methods enqueue a request on the main thread and
 * start the startUploading coroutine if it is not already running. The coroutine polls every 0.01
 * seconds and takes the next request once the previous upload's callback has cleared isUploading.
 * It exits when the queue is empty and nothing is in flight. The static flags are shared by the
 * coroutine, OnEnable, OnDisable and clearQueue, and clearQueue resets them together with the
 * queue.
 */
using static HoloUpload;
using RenraVo.SimpleUi.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using UcHoloplayer;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.Events;

/**
* uploads 360 Photos and Floorplans to holoweb
*/
[Obsolete("Not used in the new upload logic anymore",true)]
public class HoloFileUploadQueue : MonoBehaviour {
    /// <summary>
    /// Static, so the flag is shared beyond a single component; OnDisable and clearQueue reset it
    /// so that a later add can start a new loop.
    /// </summary>
    static bool coroutineRunning = false;
    /// <summary>
    /// Set from dequeue until the upload's success or error callback runs; while it is set, the
    /// loop keeps polling without taking the next request.
    /// </summary>
    static bool isUploading = false;

    Queue<FileToUploadRequest> queue = new Queue<FileToUploadRequest>();

    /// <summary>
    /// The index is stored with the request and handed back unchanged to onFinished, so callers can
    /// match results that arrive in any order to their slot.
    /// </summary>
    public static void addFileToUploadQueueWithIndex(FileX file, int index, UnityAction<ServerAsset,int> onFinished, UnityAction<string> callbackErr) {
        // The enqueue and the coroutine start run inside MainThread.Invoke rather than directly on
        // the caller's thread.
        MainThread.Invoke(() => {
            getInstance().queue.Enqueue(new FileToUploadRequest(file, onFinished, callbackErr, index));
            if (!coroutineRunning)
            {
                HoloFileUploadQueue q = getInstance();
                q.StartCoroutine(q.startUploading());
            }
        });
    }

    public static void addFileToUploadQueue(FileX file, UnityAction<ServerAsset,int> onFinished, UnityAction<string> callbackErr) {
        MainThread.Invoke(() => {
            // Same as the indexed variant, with index 0.
            getInstance().queue.Enqueue(new FileToUploadRequest(file, onFinished, callbackErr, 0));
            if (!coroutineRunning)
            {
                HoloFileUploadQueue q = getInstance();
                q.StartCoroutine(q.startUploading());
            }
        });
    }

    public static HoloFileUploadQueue getInstance(bool createIfNull = true) {
        return Singleton.instance<HoloFileUploadQueue>(createIfNull);
    }

    IEnumerator startUploading() {
        coroutineRunning = true;
        // Example: with two queued files the loop uploads the first, checks every 10 ms until its
        // callback clears the flag, then takes the second, and it ends only after the second
        // callback has run.
        while (queue.Count > 0 || isUploading) {

            if (!isUploading) {
                isUploading = true;
                FileToUploadRequest nextUpload = queue.Dequeue();
                HoloRestHelper.uploadFile(nextUpload.file, response => {
                    // The flag is cleared on success and on error, so the loop moves on to the next file.
                    isUploading = false;
                    nextUpload.respServer(response, nextUpload.index);
                }, err => {
                    isUploading = false;
                    nextUpload.callbackErr?.Invoke(err);
                });
            }
            yield return new WaitForSeconds(0.01f);
        }
        coroutineRunning = false;
        yield return null;
    }

    private void OnDisable() {
        // Stops the running loop; an upload still in flight clears isUploading from its own callback.
        StopAllCoroutines();
        coroutineRunning = false;
    }

    /// <summary>
    /// Restarts the loop for requests still queued when the component was disabled.
    /// </summary>
    private void OnEnable() {
        if (!coroutineRunning && queue.Count > 0) {
            StartCoroutine(startUploading());
        }
    }

    internal static void clearQueue() {
        MainThread.Invoke(() => {
            getInstance().queue.Clear();
            getInstance().StopCoroutine("startUploading");
            coroutineRunning = false;
            isUploading = false;
        });
    }

    protected class FileToUploadRequest {
        internal FileX file;
        internal UnityAction<ServerAsset,int> respServer;
        internal UnityAction<string> callbackErr;
        internal int index;

        /// <summary>
        /// Leaves index at 0.
        /// </summary>
        public FileToUploadRequest(FileX file, UnityAction<ServerAsset,int> respServer, UnityAction<string> callbackErr) {
            this.file = file;
            this.respServer = respServer;
            this.callbackErr = callbackErr;

        }
        public FileToUploadRequest(FileX file, UnityAction<ServerAsset,int> respServer, UnityAction<string> callbackErr, int index)
            : this(file, respServer, callbackErr) {
            this.index = index;
        }
    }
}
