/*
 * Callback contract through which a video walk model reports a load failure.
 */
using System;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Newtonsoft.Json;

namespace UcJobWalk.UI.UiVideoWalk
{
    public interface IVideoModeWalkModelDelegate
    {
        void didLoadWithError(Exception error);
    }
}
