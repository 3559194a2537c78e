/*
 * Wraps getOptions results, reading totalSpace as a long with 10 as the GetValue fallback;
 * captureStatus is left for callers to set.
 */
using System;
using System.Collections.Generic;

namespace UcJobWalk.Osc.OscV2
{
    [Serializable]
    public class Options
    {
        public Options(Dictionary<string, object> dict)
        {
            totalSpace = Convert.ToInt64(dict.GetValue("totalSpace", (object)10));
        }

        public long totalSpace { get; }
        public string captureStatus { get; set; }
    }
}
