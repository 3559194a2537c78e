/*
 * Accepts TCP clients in an async accept loop and keeps the live connections in a list that is
 * changed only in code posted to the dispatcher. Posted code also runs the connect and disconnect
 * callbacks. A thread-pool timer sends the beacon from construction until stopDiscovery. Messages
 * from clients are read but dropped, because the host only sends. stopServer ends discovery and
 * the listener, then closes every connection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

namespace RenraVo.Networking {
    /// <summary>
    /// Host of a LAN session: accepts clients over TCP on the port and announces the session once
    /// a second by UDP broadcast on the discovery port, as "version|sessionName|port".
    /// </summary>
    public class SimpleNetworkHost {
        readonly SimpleNetworkDispatcher dispatcher;
        readonly TcpListener listener;
        readonly List<SimpleNetworkConnection> clients = new List<SimpleNetworkConnection>();
        System.Threading.Timer discoveryTimer;
        UdpClient discoverySender;
        Action<SimpleNetworkConnection> onFirstClientConnected;
        Action<SimpleNetworkConnection> onClientConnected;
        Action<SimpleNetworkConnection> onAllClientsDisconnected;

        public SimpleNetworkHost(GameObject go, int version, string sessionName, int port, int discoveryPort) {
            dispatcher = go.GetComponent<SimpleNetworkDispatcher>() ?? go.AddComponent<SimpleNetworkDispatcher>();
            // Listens on all interfaces. Start throws if the port is already in use, so the
            // constructor fails in that case.
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            listener.BeginAcceptTcpClient(onAccept, null);

            // For example, version 2, session "room" and port 7777 give the beacon "2|room|7777",
            // which SimpleNetworkClient splits on '|'.
            var beacon = Encoding.UTF8.GetBytes(version + "|" + sessionName + "|" + port);
            discoverySender = new UdpClient { EnableBroadcast = true };
            var target = new IPEndPoint(IPAddress.Broadcast, discoveryPort);
            // A due time of 0 sends the first beacon at once, then one every 1000 ms.
            discoveryTimer = new System.Threading.Timer(_ => {
                try {
                    // The null check covers stopDiscovery clearing the sender while a tick is
                    // running. Send errors are dropped so later ticks still run.
                    discoverySender?.Send(beacon, beacon.Length, target);
                } catch (Exception) {
                }
            }, null, 0, 1000);
        }

        void onAccept(IAsyncResult ar) {
            TcpClient tcp;
            try {
                // The next accept starts at once so more clients can join. After listener.Stop,
                // EndAcceptTcpClient throws and the loop ends.
                tcp = listener.EndAcceptTcpClient(ar);
                listener.BeginAcceptTcpClient(onAccept, null);
            } catch (Exception) {
                return;
            }

            var con = new SimpleNetworkConnection(tcp);
            dispatcher.post(() => {
                clients.Add(con);
                // The count is 1 only for a client joining an empty list, so this also fires when
                // a client arrives after all earlier ones have left.
                if (clients.Count == 1) {
                    onFirstClientConnected?.Invoke(con);
                }
                onClientConnected?.Invoke(con);
            });
            // Incoming messages are discarded. Only the close handler does any work.
            con.startReading(msg => { }, () => dispatcher.post(() => {
                clients.Remove(con);
                if (clients.Count == 0) {
                    // Passes the connection that left last.
                    onAllClientsDisconnected?.Invoke(con);
                }
            }));
        }

        public void setOnFirstClientConnectedCallback(Action<SimpleNetworkConnection> callback) {
            onFirstClientConnected = callback;
        }

        public void setOnClientConnectedCallback(Action<SimpleNetworkConnection> callback) {
            onClientConnected = callback;
        }

        public void setOnAllClientsDisconnectedCallback(Action<SimpleNetworkConnection> callback) {
            onAllClientsDisconnected = callback;
        }

        public void sendDataToAllClients(string message) {
            // Iterates a snapshot, so changes to clients during the loop do not affect it.
            foreach (var con in clients.ToArray()) {
                con.send(message);
            }
        }

        /// <summary>
        /// Sends to the given connection whether or not it is in clients.
        /// </summary>
        public void sendDataToClientX(string message, SimpleNetworkConnection con) {
            con.send(message);
        }

        public void stopDiscovery() {
            discoveryTimer?.Dispose();
            discoveryTimer = null;
            discoverySender?.Close();
            discoverySender = null;
        }

        public void stopServer() {
            stopDiscovery();
            listener.Stop();
            // Iterates a snapshot, as sendDataToAllClients does.
            foreach (var con in clients.ToArray()) {
                con.close();
            }
        }
    }
}
