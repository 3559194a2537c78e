using UnityEngine;

namespace BraneVio
{
    /// <summary>
    /// Tracks the uploader's mode as Idle, Align or Uploading. The two switch methods succeed only
    /// from Idle. From any other state they throw UploaderBusyException. On success they record the
    /// new state in the response and return it as JSON. Enabling or disabling the component and
    /// switchToIdleMode all reset the state to Idle. Work that switched into Align or Uploading
    /// must therefore call switchToIdleMode before another switch can succeed.
    /// </summary>
    public class UploaderStateMachine : MonoBehaviour
    {
        private UploaderState currentState;

        public enum UploaderState
        {
            Idle,
            Align,
            Uploading
        }

        void OnEnable()
        {
            currentState = UploaderState.Idle;
        }

        /// <summary>
        /// SWITCH_MODE_ALIGNMENT 
        /// </summary>
        /// <exception cref="UploaderBusyException"></exception>
        internal string switchToAlignmentMode(SwitchModeResponse response)
        {
            // A repeated request also fails: calling this while already in Align throws, because
            // Align counts as busy.
            if (isCurrentStateBusy())
            {
                throw new UploaderBusyException(currentState);
            }
            else
            {
                currentState = UploaderState.Align;
                response.status = UploaderWebServer.RESPONSE_STATUS_SUCCESS;
                // The mode is sent as the enum's integer value, so Align becomes 1 here and
                // Uploading becomes 2 in switchToUploadMode.
                response.mode = (int) currentState;
                
                return UcHoloplayer.Util.JsonHelper.newDefaultWriter().Write(response);
            }
        }

        /// <summary>
        /// SWITCH_MODE_UPLOAD
        /// </summary>
        /// <exception cref="UploaderBusyException"></exception>
        internal string switchToUploadMode(SwitchModeResponse response)
        {
            if (isCurrentStateBusy())
            {
                throw new UploaderBusyException(currentState);                
            }
            else
            {
                currentState = UploaderState.Uploading;
                response.status = UploaderWebServer.RESPONSE_STATUS_SUCCESS;
                response.mode = (int) currentState;

                return UcHoloplayer.Util.JsonHelper.newDefaultWriter().Write(response);
            }
        }

        public bool isCurrentStateBusy()
        {
            // With only three states, this is equivalent to not being Idle.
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

        public void switchToIdleMode()
        {
            currentState = UploaderState.Idle;
        }
    }
}
