/*
 * Exception carrying the uploader state that blocked a mode switch; its ToString embeds that
 * state's name.
 */
using System;

namespace BraneVio
{
    public class UploaderBusyException : Exception
    {
        private UploaderStateMachine.UploaderState currentState;


        public UploaderBusyException(UploaderStateMachine.UploaderState state)
        {
            currentState = state;
        }

        public override string ToString()
        {
            return "Uploader is busy, the current status:" + currentState;
        }
    }
}
