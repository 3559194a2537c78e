/*
 * Discovery uses a UDP socket bound with address reuse, and every beacon is handled in an async
 * callback that then starts the next receive. The first matching beacon opens a TCP connection,
 * and further beacons are ignored while that connection is alive. After it drops, the next
 * matching beacon connects again, since discovery keeps running until stopDiscovery. Connect,
 * message and disconnect callbacks are posted to SimpleNetworkDispatcher instead of being called
 * on the socket thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

namespace RenraVo.Networking {
    /// <summary>
    /// Client of a LAN session: listens on the discovery port for the announcement of a host with
    /// the same version and session name, then connects to it over TCP.
    /// </summary>
    public class SimpleNetworkClient {
        readonly SimpleNetworkDispatcher dispatcher;
        readonly int version;
        readonly string sessionName;
        UdpClient discovery;
        SimpleNetworkConnection connection;
        Action<SimpleNetworkConnection> onDisconnected;
        Action<SimpleNetworkConnection> onConnected;
        Action<string> onStrMessageReceived;

        public SimpleNetworkClient(GameObject go, int version, string sessionName, int port, int discoveryPort) {
            // Reuses a dispatcher already on the GameObject, so a host and a client on the same
            // object share one.
            dispatcher = go.GetComponent<SimpleNetworkDispatcher>() ?? go.AddComponent<SimpleNetworkDispatcher>();
            this.version = version;
            this.sessionName = sessionName;
            discovery = new UdpClient();
            discovery.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            discovery.Client.Bind(new IPEndPoint(IPAddress.Any, discoveryPort));
            discovery.BeginReceive(onBeacon, null);
        }

        void onBeacon(IAsyncResult ar) {
            var from = new IPEndPoint(IPAddress.Any, 0);
            string[] parts;
            try {
                // A beacon has the form "version|sessionName|port". Any exception here ends the
                // receive loop without starting another receive, including the one EndReceive
                // throws after stopDiscovery closes the socket.
                parts = Encoding.UTF8.GetString(discovery.EndReceive(ar, ref from)).Split('|');
            } catch (Exception) {
                return;
            }

            // The version is compared as text, so version 3 matches only "3". A beacon with any
            // other number of parts is ignored.
            if (connection == null && parts.Length == 3 && parts[0] == version + "" && parts[1] == sessionName) {
                try {
                    var tcp = new TcpClient();
                    // Connects to the sender's address on the port given in the beacon. A failure,
                    // including a port that does not parse, is swallowed so that a later beacon
                    // can try again.
                    tcp.Connect(from.Address, int.Parse(parts[2]));
                    var con = new SimpleNetworkConnection(tcp);
                    connection = con;
                    dispatcher.post(() => onConnected?.Invoke(con));
                    con.startReading(msg => dispatcher.post(() => onStrMessageReceived?.Invoke(msg)), () => {
                        // Clearing the field lets a later beacon connect again.
                        connection = null;
                        dispatcher.post(() => onDisconnected?.Invoke(con));
                    });
                } catch (Exception) {
                }
            }

            try {
                // discovery is null after stopDiscovery, so no new receive is started and the loop
                // ends.
                discovery?.BeginReceive(onBeacon, null);
            } catch (Exception) {
            }
        }

        public void setOnClientDisconnectedCallback(Action<SimpleNetworkConnection> callback) {
            onDisconnected = callback;
        }

        public void setOnClientConnectedCallback(Action<SimpleNetworkConnection> callback) {
            onConnected = callback;
        }

        public void setOnStrMessageReceivedCallback(Action<string> callback) {
            onStrMessageReceived = callback;
        }

        public void stopDiscovery() {
            // The field is cleared before Close, so an onBeacon that is still running finds null
            // and does not start another receive.
            var d = discovery;
            discovery = null;
            d?.Close();
        }

        public void stopClient() {
            stopDiscovery();
            connection?.close();
        }
    }
}
