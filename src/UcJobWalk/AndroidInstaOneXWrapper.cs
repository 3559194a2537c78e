/*
 * Declares entry points for stitching one image or three HDR exposures, but neither does any work
 * here: the single-image call returns false, and neither method invokes its success or error
 * callback.
 */
using System;
using UnityEngine;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk
{
    public class AndroidInstaOneXWrapper
    {
        public bool stitchInstaONEX(string srcImage, string stitchedImg, Action onSucc, Action<string> onError)
        {
            return false;
        }

        internal void stitchHDRInstaONEX(string imageFile0, string imageFile1, string imageFile2, string dstFile, Action onSucc, Action<string> onError)
        {
            
        }
    }
}
