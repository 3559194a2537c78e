/*
 * Declares the error codes, operating modes and callback-based contract for driving a robot:
 * setup, discovery, connection, map transfer, saving and moving to locations, missions, status
 * polling and stop. Each operation reports through a completion delegate rather than a return
 * value, most pairing a string payload with a BotError.
 */
using System.Collections.Generic;
using Elraria.Api.GraphNav;
using UnityEngine;

/// <summary>
/// Members take implicit values 0 to 9 in declaration order, so inserting or reordering one shifts
/// the numbers noted beside each.
/// </summary>
public enum BotErrorCode {
	none, //0
	paused, //1
	fall, //2
	unauthorized, //3
	zeroFileSaved, //4
	noConnectionOrFound, //5
	takingControl, //6
	ESTOP_ENGAGED, //7
	UNKNOWN, //8
	noErrorCanceledByUser //9
}

namespace JallaRex
{
	public enum BotMode {
		idle,
		recording,
		autonoumosWalk,
		upload
	}

	public interface IBotApi
	{
		void setup(string appToken, string certificates);
		void discover(System.Action<string, BotError> completion);
		void connect(string ip, string user, string password, System.Action<BotError> completion);
		void disconnect(System.Action<BotError> completion);
		void getInternalMap(System.Action<string, BotError> completion);
		void setInternalMap(List<string> waypointsID, List<string> edgesID, System.Action<BotError> completion);
		void saveLocation(System.Action<string, BotError> completion);
		void moveToLocation(string locationID, System.Action<string, BotError> completion);
		void playMission(int missionID, System.Action<string, BotError> completion);
		void waitAtLocation(double seconds, System.Action<string, BotError> completion);
		/// <summary>
		/// Unlike the other operations, this completion carries only a string and no BotError.
		/// </summary>
		void missionStatus(int missionID, System.Action<string> completion);
		void pullStatus(System.Action<string, BotError> completion);
		void stop(System.Action<BotError> completion);
	}
}
