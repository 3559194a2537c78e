/*
 * Wires named buttons under this GameObject to Bluetooth LE messages each time the component is
 * enabled. Pause, Resume and Start connect the shared BLE client to the DOGWALK_SERVER with their
 * command constant, and any server reply is shown in a toast. TestServer starts the shared BLE
 * server on its first press and broadcasts a test string on later presses. Reset destroys both the
 * server and the client objects.
 */
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using TaltaVia;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;

namespace JallaRex.RemoteControl
{
	public class DogWalkRemoteControl: MonoBehaviour
	{
		void OnEnable()
		{
			var map = gameObject.createUiInjectionLinkMap();
			map.setupButton("PauseButton", 
				go => {
					var client = SimpleBLENetworkingClient.instance(this);
					// If a connection already exists or is in progress, a press does nothing, so a
					// command is sent only from an idle client.
					if ( !client.isConnected && !client.isConnecting) {
						client.ConnectToServer(DOGWALK_SERVER, PAUSE_DOG, (characteristic, json) => {
							Toast.show("Received message from server: {0} and onConnectionEstablished={1}".t(json, characteristic), 16, 1.5f);
						});
					}
				});
			
			map.setupButton("ResumeButton", 
				go => {
					var client = SimpleBLENetworkingClient.instance(this);
					if ( !client.isConnected && !client.isConnecting) {
						client.ConnectToServer(DOGWALK_SERVER, RESUME_DOG, (characteristic, json) => {
							Toast.show("Received message from server: {0} and onConnectionEstablished={1}".t(json, characteristic), 16, 1.5f);
						});
					}

				});
			
			map.setupButton("StartButton", 
				go => {
					var client = SimpleBLENetworkingClient.instance(this);
					if ( !client.isConnected && !client.isConnecting) {
						client.ConnectToServer(DOGWALK_SERVER, START_DOG, (characteristic, json) => {
							Toast.show("Received message from server: {0} and onConnectionEstablished={1}".t(json, characteristic), 16, 1.5f);
						});
					}

				});
			
			map.setupButton("KillButton", 
				go => {
					var client = SimpleBLENetworkingClient.instance(this);
					// ESTOP is sent without the connected or connecting check that the other three
					// commands use.
					client.ConnectToServer(DOGWALK_SERVER, ESTOP, (characteristic, json) => {
						Toast.show("Received message from server: {0} and onConnectionEstablished={1}".t(json, characteristic), 16, 1.5f);
					});
				});
			
			
			map.setupButton("TestServer", 
				go => {
					var server = SimpleBLENetworkingServer.instance(this);
					// The same button both starts the server and, once it runs, sends "test1" to
					// every connected client.
					if (!server.isServerRunning()) {
						// The first callback reports each newly connected device by name, and the
						// second shows each incoming message.
						server.StartServer(DOGWALK_SERVER, device => {
							Toast.show("New device: {0}".t(device.Name), 10, 1.5f);
						}, message => {
							Toast.show("message=".t() + message, 4, 1.5f);	
						});
					}
					else {
						server.SendMessageToAllConnectedBleClients("test1");
					}
				});
			
			map.setupButton("Reset", 
				go => {
					// Each lookup passes false for its create flag before the object is destroyed.
					SimpleBLENetworkingServer.instance(this, createIfNull: false).aEx_destroyGameObject();
					SimpleBLENetworkingClient.instance(this, createIfNotExists: false).aEx_destroyGameObject();
				});
		}

		/// <summary>
		/// DOGWALK_SERVER names the server for both StartServer and every ConnectToServer call, and
		/// the other constants are the command strings the client sends.
		/// </summary>
		public const string DOGWALK_SERVER = "DOGWALK_SERVER";
		public const string ESTOP = "ESTOP";
		public const string PAUSE_DOG = "PAUSE_DOG";
		public const string RESUME_DOG = "RESUME_DOG";
		public const string START_DOG = "START_DOG";
	}
}
