// Stand-in for the Shatalmic BLE networking plugin (not served): only the members the robot's BLE server
// and client call. Devices meet inside this process: a server registers under its network name, a
// client started with that name becomes one of the server's devices, and WriteDevice hands the bytes
// to the other side's data callback, so the remote-control commands travel end to end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Shatalmic
{
    /// <summary>
    /// Pairs instances through the static servers map, which a server must join with StartServer
    /// before any StartClient using that name can find it. Each side then keeps a NetworkDevice
    /// whose peer is the other instance. Writes and disconnects call straight into that peer, so
    /// its callbacks run on the caller's thread before the call returns.
    /// </summary>
    public class Networking : MonoBehaviour
    {
        public class NetworkDevice
        {
            public string Name;
            internal Networking peer;
        }

        public const string DataCharacteristic = "data";

        private static readonly Dictionary<string, Networking> servers = new Dictionary<string, Networking>();

        private Action<string> errorAction;
        private Action<string> statusMessage;
        private string networkName;
        private NetworkDevice self;
        private readonly List<NetworkDevice> devices = new List<NetworkDevice>();
        private Action<NetworkDevice> onDeviceReady;
        private Action<NetworkDevice> onDeviceDisconnected;
        private Action<NetworkDevice, string, byte[]> onDeviceData;

        public void Initialize(Action<string> errorAction, Action<string> statusMessage)
        {
            this.errorAction = errorAction;
            this.statusMessage = statusMessage;
        }

        public void StartServer(string networkName, Action<NetworkDevice> onDeviceReady, Action<NetworkDevice> onDeviceDisconnected, Action<NetworkDevice, string, byte[]> onDeviceData)
        {
            lock (servers)
            {
                if (servers.ContainsKey(networkName))
                {
                    errorAction?.Invoke("Network " + networkName + " already has a server");
                    return;
                }
                servers[networkName] = this;
            }
            this.networkName = networkName;
            this.onDeviceReady = onDeviceReady;
            this.onDeviceDisconnected = onDeviceDisconnected;
            this.onDeviceData = onDeviceData;
            statusMessage?.Invoke("Server started: " + networkName);
        }

        public void StopServer(Action onStopped)
        {
            lock (servers)
            {
                if (networkName != null && servers.TryGetValue(networkName, out var server) && server == this)
                    servers.Remove(networkName);
            }
            foreach (var device in devices.ToArray())
                device.peer.disconnectedBy(this);
            devices.Clear();
            networkName = null;
            onStopped?.Invoke();
        }

        /// <summary>
        /// Connects to the server advertising networkName; onConnected gets the server as a device.
        /// </summary>
        public void StartClient(string networkName, string clientName, Action<NetworkDevice> onConnected, Action<NetworkDevice> onDisconnected, Action<NetworkDevice, string, byte[]> onDeviceData)
        {
            Networking server;
            lock (servers)
                servers.TryGetValue(networkName, out server);
            if (server == null)
            {
                errorAction?.Invoke("No server found: " + networkName);
                return;
            }
            this.onDeviceDisconnected = onDisconnected;
            this.onDeviceData = onDeviceData;
            self = new NetworkDevice { Name = clientName, peer = this };
            var serverDevice = new NetworkDevice { Name = networkName, peer = server };
            devices.Add(serverDevice);
            server.devices.Add(self);
            server.onDeviceReady?.Invoke(self);
            onConnected?.Invoke(serverDevice);
        }

        public void StopClient(Action onStopped)
        {
            foreach (var device in devices.ToArray())
                device.peer.disconnectedBy(this);
            devices.Clear();
            onStopped?.Invoke();
        }

        public void WriteDevice(NetworkDevice device, byte[] data, Action onWritten)
        {
            var from = device.peer.devices.Find(d => d.peer == this);
            if (from == null)
            {
                errorAction?.Invoke("Device not connected: " + device.Name);
                return;
            }
            device.peer.onDeviceData?.Invoke(from, DataCharacteristic, data);
            onWritten?.Invoke();
        }

        private void disconnectedBy(Networking other)
        {
            var device = devices.Find(d => d.peer == other);
            if (device == null) return;
            devices.Remove(device);
            onDeviceDisconnected?.Invoke(device);
        }
    }
}

/// <summary>Stand-in for the plugin's log helper: writes to the engine log.</summary>
public static class BluetoothLEHardwareInterface
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
