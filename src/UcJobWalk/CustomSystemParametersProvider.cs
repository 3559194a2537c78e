/*
 * Supplies extra system parameters as a delegate. Each call of the returned function builds a new
 * dictionary holding only the current free storage in megabytes.
 */
namespace UcJobWalk
{
    using System;
    using System.Collections.Generic;
    using AmplitudeSDK;
    using RenraVo.SimpleUi.Util;

    internal class CustomSystemParametersProvider: ICustomSystemParametersProvider {
        public Func<Dictionary<string, object>> parameters {
            get {
                // A new lambda is returned on every get, and the free space is read when the
                // lambda runs, not when the property is read.
                return () => {
                    long storage =  MemoryWarningUI.getFreeSpaceInMb();
                    Dictionary<string, object> returnDict = new Dictionary<string, object>();
                    returnDict[ICustomSystemParametersProvider.Keys.STORAGE_IN_MB] =  storage;
                    return returnDict;
                };
            }
        }
    }
}
