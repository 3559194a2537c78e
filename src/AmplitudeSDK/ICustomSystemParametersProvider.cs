/*
 * Defines a contract exposing a function that builds a string-keyed parameter dictionary, plus one
 * shared key name.
 */
using System;
using System.Collections.Generic;

namespace AmplitudeSDK {

    public interface ICustomSystemParametersProvider {
        Func<Dictionary<string, object>> parameters {
            get;
        }

        public class Keys {
            public static readonly string STORAGE_IN_MB = "availableDeviceStorageInMB";
        }
    }
}
