/*
 * Serializable record pairing an error code with its message; both fields are public, so either
 * constructor leaves them writable afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace UcJobWalk.Osc
{
    [Serializable]
    public class Cam360StatusError
    {
        public string code;
        public string message;

        public Cam360StatusError(string code, string message)
        {
            this.code = code;
            this.message = message;
        }

        public Cam360StatusError()
        {
        }
    }
}
