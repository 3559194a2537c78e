/*
 * Carries an error message together with a BotErrorCode, and ToString returns only the message.
 */
using Elraria.Api.GraphNav;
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
	public class BotError {
		public BotErrorCode statusCode;
		public string message;
		/// <summary>
		/// When only a message is given, the code defaults to BotErrorCode.none.
		/// </summary>
		public BotError(string msg,BotErrorCode code  = BotErrorCode.none) {
			message = msg;
			statusCode = code;
		}
		public override string ToString() {
			return message;
		}
	}
}
