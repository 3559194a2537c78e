using System;
using ZentaFen;
using UcJobWalk.Algorithms;
using UcJobWalk.Osc;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.XR.ARFoundation;
using Object = UnityEngine.Object;

#pragma warning disable 649, 108
