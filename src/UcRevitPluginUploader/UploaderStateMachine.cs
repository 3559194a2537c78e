/*
 * Tracks the uploader's mode, which is Idle, Align or Uploading. A request to switch into Align or
 * Uploading throws UploaderBusyException unless the machine is Idle. Otherwise the mode is set,
 * the response is filled with "success" and the numeric mode, and the response is returned as
 * JSON. The machine returns to Idle only through switchToIdleMode, OnEnable or OnDisable, so
 * callers must go back to Idle between two switches.
 */
using UnityEngine;
using UcRevitPluginUploader.Exceptions;

namespace UcRevitPluginUploader {

    public class UploaderStateMachine : MonoBehaviour
    {
        public enum UploaderState
        {
            Idle,
            Align,
            Uploading
        }

        /// <summary>
        /// Starts at Idle on enable and is reset to Idle on disable.
        /// </summary>
        UploaderState currentState;

        void OnEnable()
        {
            currentState = UploaderState.Idle;
        }

        internal string switchToAlignmentMode(SwitchModeResponse response)
        {
            if (isCurrentStateBusy())
            {
                throw new UploaderBusyException(currentState);
            }

            currentState = UploaderState.Align;
            response.status = "success";
            // The enum's integer value: Idle 0, Align 1, Uploading 2.
            response.mode = (int)currentState;
            return JsonHelper.newDefaultWriter().Write(response);
        }

        internal string switchToUploadMode(SwitchModeResponse response)
        {
            if (isCurrentStateBusy())
            {
                throw new UploaderBusyException(currentState);
            }

            currentState = UploaderState.Uploading;
            response.status = "success";
            response.mode = (int)currentState;
            return JsonHelper.newDefaultWriter().Write(response);
        }

        public bool isCurrentStateBusy()
        {
            return currentState == UploaderState.Align || currentState == UploaderState.Uploading;
        }

        public bool isCurrentStateIdle()
        {
            return currentState == UploaderState.Idle;
        }

        public bool isCurrentStateAligning()
        {
            return currentState == UploaderState.Align;
        }

        public bool isCurrentStateUploading()
        {
            return currentState == UploaderState.Uploading;
        }

        void OnDisable()
        {
            currentState = UploaderState.Idle;
        }

        public void switchToIdleMode() {
            currentState = UploaderState.Idle;
        }

    }

}
