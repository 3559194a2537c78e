using Elraria.Api.GraphNav;
using System.Collections.Generic;
using TaltaVia;
using UC.SceneUtility;
using RenraVo.SimpleUi.Popup;
using RenraVo.SimpleUi.Popup.DefaultPrompts;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using UcHoloMenuLib;
using RenraVo.SimpleUi.Theme;
using System;
using UC;
using Tex = SimpleUi.Util.Tex;
using GoogleARCore;
using HoloToolkit.Unity.InputModule;
using RenraVo.SimpleUi.Util;
using UcNetworkingHlapiLib;
using Elraria.Api;
using Empty = Elraria.Api.Empty;
using DateTime = System.DateTime;
using UcHoloLensAppLib;

namespace JallaRex {
	/// <summary>
	/// Plain lists of waypoint and edge IDs, with no checks on duplicates or null.
	/// </summary>
	public class AllDogData {
		public List<string> waypoitnsIDs;
		public List<string> edgesIDs;
	}
}
