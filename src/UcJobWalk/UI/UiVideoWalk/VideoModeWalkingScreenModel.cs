/*
 * Wraps the camera connection calls for a video walk: checking whether the camera is already
 * recording, starting a recording and stopping it. Results travel two ways. Errors go to the
 * object in modelDelegate, and the final capture result or exception completes the
 * TaskCompletionSource supplied by the caller, resolving whatever awaits it. modelDelegate must be
 * assigned before any of these calls fail, because every catch block invokes it without a null
 * check.
 */
using System;
using OscV2 = UcJobWalk.Osc.OscV2;
using System.Threading.Tasks;
using UcJobWalk.Osc;
using GalroLia.Osc;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI.UiVideoWalk
{
    public interface IVideoModeWalkModelDelegate
    {
        void didLoadWithError(Exception error);
    }

    public class VideoWalkingScreenModel
    {
        public IVideoModeWalkModelDelegate modelDelegate;
        public TaskCompletionSource<OscV2.CameraCaptureResult> cameraCaptureResult;

        public VideoWalkingScreenModel(TaskCompletionSource<OscV2.CameraCaptureResult> cameraCaptureResult)
        {
            this.cameraCaptureResult = cameraCaptureResult;
        }
        
        /// <summary>
        /// A failed connection lookup or query is logged and reported as false, so callers treat it
        /// as "not recording" rather than as an error.
        /// </summary>
        internal async Task<bool> IsCameraRecording()
        {
            try
            {
                var osc = Cam360Manager.getConnection();
                return await osc.IsRecording();
            }
            catch (Exception e)
            {
                Log.e(e);
                return false;
            }
        }
        
        internal async Task OnStartRecording()
        {
            try
            {
                var osc = Cam360Manager.getConnection();
                await osc.StartRecording();
            }
            catch (RecordingExceptions.VideoRecordingNotSupportedException e)
            {
                this.modelDelegate.didLoadWithError(e);
                // Each failure both notifies the delegate and completes the shared source with the
                // same exception, so an awaiting caller sees it too.
                this.cameraCaptureResult.SetException(e);
            }
            catch (Exception e)
            {
                this.modelDelegate.didLoadWithError(e);
                this.cameraCaptureResult.SetException(e);
            }
        }

        internal async Task OnFinishedWalk()
        {
            // Shows progress at 0 while the stop runs, keyed by the method name and passing 180000
            // as the last argument; the call at the end reuses the key with 100 and 30000.
            RenraVo.SimpleUi.Util.ProgressScreen.showProgress(nameof(OnFinishedWalk), 0, true, null, 180000);
            try
            {
                var osc = Cam360Manager.getConnection();
                var result = await osc.StopRecording();
                // On success the stopped recording's result completes the shared source.
                this.cameraCaptureResult.SetResult(result);
            }
            catch (RecordingExceptions.VideoRecordingNotSupportedException e)
            {
                this.modelDelegate.didLoadWithError(e);
                this.cameraCaptureResult.SetException(e);
            }
            catch (RecordingExceptions.VideoRecordingFailedException e)
            {
                this.modelDelegate.didLoadWithError(e);
                this.cameraCaptureResult.SetException(e);
            }
            catch (Exception e)
            {
                this.modelDelegate.didLoadWithError(e);
                this.cameraCaptureResult.SetException(e);
            }
            // This runs after every outcome, because all exceptions are caught above.
            RenraVo.SimpleUi.Util.ProgressScreen.showProgress(nameof(OnFinishedWalk), 100, true, null, 30000);
        }
 

    }
}
