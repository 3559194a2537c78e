/*
 * Static camera entry points whose bodies here do nothing: none of them invokes its completion
 * callback, and IsConnected always returns false.
 */
using System;
using UnityEngine;

namespace UcJobWalk.Osc
{
    public class OneXCameraNative
    {
        
        public static void SetHDR(bool hdr, Action<bool, string> completion)
        {
            
        }

        public static void Connect(Action<bool> completion)
        {
        }

        public static void TakePicture(Action<string, string> completion)
        {

        }

        public static bool IsConnected()
        {
            return false;
        }

        public static void Disconnect()
        {
            
        }
    }
    
    
}
