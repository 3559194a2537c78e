/*
 * Runs a Bluetooth LE server as a Unity component. StartServer adds a networking component to the
 * same game object, keeps a list of connected client devices, and turns incoming bytes into UTF-8
 * strings for onDataFromClient. The networking field doubles as the running flag, so a second
 * StartServer call is refused until StopServer has finished. Disabling the component stops the
 * server. Outgoing strings are encoded as UTF-8, and each send's task completes from the write
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using static Shatalmic.Networking;
using TaltaVia;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;

namespace TaltaVia {
	public class SimpleBLENetworkingServer : MonoBehaviour {
		public Action<Shatalmic.Networking.NetworkDevice, string> onDataFromClient;

		private Shatalmic.Networking networking;
		private List<Shatalmic.Networking.NetworkDevice> connectedDeviceList = new List<NetworkDevice>();

		public static SimpleBLENetworkingServer instance(object requester, bool createIfNull = true) {
			return IoC.injectComp<SimpleBLENetworkingServer>(requester, createIfNull);
		}

		public void StartServer(string NetworkName, Action<Shatalmic.Networking.NetworkDevice> onNewClientConnected, Action<string> onMessage) {
			StartCoroutine(startServerRoutine(NetworkName, onNewClientConnected, onMessage));
		}

		IEnumerator startServerRoutine(string NetworkName, Action<Shatalmic.Networking.NetworkDevice> onNewClientConnected, Action<string> onMessage) {

			// A non-null networking means a server is already running or still stopping, so
			// startup is skipped and an error is logged.
			if (networking == null) {
				connectedDeviceList.Clear();

				networking = gameObject.aEx_GetOrAddComponent<Shatalmic.Networking>();
				yield return new WaitForSeconds( 0.05f );

				networking.Initialize((string error) => {
					BluetoothLEHardwareInterface.Log("Error: " + error);
				}, (string message) => {
					onMessage(message);
				});
				networking.StartServer(NetworkName, (connectedDevice) => {

					// Skips repeated connect callbacks for a device already in the list, so
					// onNewClientConnected runs once per device until it disconnects.
					if(!connectedDeviceList.Contains(connectedDevice)) {
						connectedDeviceList.Add(connectedDevice);
						onNewClientConnected(connectedDevice);
					}

				}, (disconnectedDevice) => {

					if(connectedDeviceList.Contains(disconnectedDevice)) {
						connectedDeviceList.Remove(disconnectedDevice);
					}
				}, onDataFromClientReceived);
			}
			else {
				Log.e( "Server already running, first call stopServer()", null);
			}
		}

		private void onDataFromClientReceived(Shatalmic.Networking.NetworkDevice sendingClient, string characteristic, byte[] data) {
			string msgStr = System.Text.Encoding.UTF8.GetString(data);
			onDataFromClient.InvokeIfNotNull(sendingClient, msgStr);
		}

		internal bool isServerRunning() {
			return networking != null;
		}

		void OnDisable() {
			StopServer();
		}

		public void StopServer() {
			if (networking == null) return;

			connectedDeviceList.Clear();
			// networking is cleared only inside the stop callback, so isServerRunning stays true
			// until the stop completes.
			networking.StopServer(()=> {
				networking.aEx_RemoveFromParent(false);
				networking = null;
			});
		}

		public async Task SendMessageToAllConnectedBleClients(string msgToSend) {
			// Iterating over a copy lets connects and disconnects change the list while the sends
			// are awaited one after another.
			foreach( var client in connectedDeviceList.ToArray()) {
				await SendMessageToBleClient(client, msgToSend);
			}
		}
		public Task SendMessageToBleClient(Shatalmic.Networking.NetworkDevice targetToSendTo, string json) {
			TaskCompletionSource<bool> t = new TaskCompletionSource<bool>();

			byte[] data = Encoding.UTF8.GetBytes(json);

			networking.WriteDevice(targetToSendTo, data, () => {
				Toast.show(Tex.t( "Message send"), 16, 1.5f);
				t.TrySetResult(true);
			});

			return t.Task;
		}
	}
}
