/*
 * Holds one conflict shown to the user during a merge: a caption, local and online info texts and
 * image URLs, two callbacks that apply either version, and an id-to-int order map.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.DataModel
{
    public class MergeConflict
    {
        public string mergeCaption;
        
        public string localInfoText;
        public string onlineInfoText;

        public string localImgUrl;
        public string onlineImgUrl;

        public Action useOnlineVersion;
        public Action useLocalVersion;

        public Dictionary<long, int> order;

        [Obsolete("use MergeManager.registerNewMergeConflict() instead")]
        public MergeConflict()
        {}
    }
}
