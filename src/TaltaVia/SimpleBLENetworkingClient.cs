using System;
using System.Text;
using UnityEngine;
using RenraVo.SimpleUi.Util;
using static Shatalmic.Networking;

namespace TaltaVia {
	/// <summary>
	/// The remote control's side of the BLE link to SimpleBLENetworkingServer: each command opens a
	/// connection to the named server under the command as the client's name (the walk's server reads
	/// the command from the new device's name), sends the command text and hands the reply to the
	/// caller, then closes the connection.
	/// </summary>
	public class SimpleBLENetworkingClient : MonoBehaviour {
		private Shatalmic.Networking networking;

		public bool isConnected { get; private set; }
		public bool isConnecting { get; private set; }

		public static SimpleBLENetworkingClient instance(object requester, bool createIfNotExists = true) {
			return IoC.injectComp<SimpleBLENetworkingClient>(requester, createIfNotExists);
		}

		public void ConnectToServer(string networkName, string message, Action<string, string> onReply) {
			isConnecting = true;
			networking = gameObject.aEx_GetOrAddComponent<Shatalmic.Networking>();
			networking.Initialize((string error) => {
				BluetoothLEHardwareInterface.Log("Error: " + error);
				disconnect();
			}, (string status) => {
				BluetoothLEHardwareInterface.Log(status);
			});
			networking.StartClient(networkName, message, (NetworkDevice server) => {
				isConnecting = false;
				isConnected = true;
				networking.WriteDevice(server, Encoding.UTF8.GetBytes(message), null);
			}, (NetworkDevice server) => {
				disconnect();
			}, (NetworkDevice server, string characteristic, byte[] data) => {
				onReply.InvokeIfNotNull(characteristic, Encoding.UTF8.GetString(data));
				disconnect();
			});
		}

		private void disconnect() {
			isConnecting = false;
			isConnected = false;
			networking?.StopClient(null);
		}
	}
}
