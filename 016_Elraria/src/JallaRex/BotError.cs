using Elraria.Api.GraphNav;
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
	/// Error with a readable message and a code, which defaults to BotErrorCode.none when none is
	/// given.
	/// </summary>
	public class BotError {
		public BotErrorCode statusCode;
		public string message;
		public BotError(string msg,BotErrorCode code  = BotErrorCode.none) {
			message = msg;
			statusCode = code;
		}
		/// <summary>
		/// Only the message is shown; the code is left out.
		/// </summary>
		public override string ToString() {
			return message;
		}
	}
}
