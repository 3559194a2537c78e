/*
 * Plain data holder pairing a list of waypoint IDs with a list of edge IDs, with no logic of its
 * own.
 */
using Elraria.Api.GraphNav;
using System.Collections.Generic;
using TaltaVia;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using System;
using RenraVo.SimpleUi.Util;
using Elraria.Api;
using DateTime = System.DateTime;

namespace JallaRex {
	public class AllDogData {
		public List<string> waypoitnsIDs;
		public List<string> edgesIDs;
	}
}
