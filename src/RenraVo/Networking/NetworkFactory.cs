/*
 * Declares a class with two static methods that share a signature, an integer version and a
 * session id string, and return nothing.
 */
using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Networking;
using Debug = System.Diagnostics.Debug;


namespace RenraVo.Networking
{
    /// <summary>
    /// Every member is static, so callers reach both methods through the class name without
    /// creating an instance.
    /// </summary>
    public class NetworkFactory
    {
        public static void invokeNetworkHost(int version, String sessionId)
        {
       
        }

        public static void invokeNetworkClient(int version, String sessionId)
        {
            
        }
    }
}
