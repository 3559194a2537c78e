using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

namespace RenraVo.Networking {
    /// <summary>
    /// One TCP connection between a host and a client. Messages are UTF-8 strings, each sent with
    /// its byte length in front.
    /// </summary>
    public class SimpleNetworkConnection {
        readonly TcpClient tcp;
        readonly NetworkStream stream;
        readonly object writeLock = new object();

        public SimpleNetworkConnection(TcpClient tcp) {
            this.tcp = tcp;
            stream = tcp.GetStream();
        }

        public bool send(string message) {
            try {
                var bytes = Encoding.UTF8.GetBytes(message);
                lock (writeLock) {
                    stream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                    stream.Write(bytes, 0, bytes.Length);
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Reads messages on its own thread until the connection ends, then calls onClosed.
        /// </summary>
        internal void startReading(Action<string> onMessage, Action onClosed) {
            new Thread(() => {
                try {
                    var reader = new BinaryReader(stream, Encoding.UTF8);
                    while (true) {
                        var length = reader.ReadInt32();
                        onMessage(Encoding.UTF8.GetString(reader.ReadBytes(length)));
                    }
                } catch (Exception) {
                }
                close();
                onClosed();
            }) { IsBackground = true }.Start();
        }

        public void close() {
            try {
                tcp.Close();
            } catch (Exception) {
            }
        }
    }

    /// <summary>
    /// Runs the callbacks of the network threads in the Update of the object the host or client
    /// was made for.
    /// </summary>
    public class SimpleNetworkDispatcher : MonoBehaviour {
        readonly ConcurrentQueue<Action> pending = new ConcurrentQueue<Action>();

        public void post(Action a) {
            pending.Enqueue(a);
        }

        void Update() {
            while (pending.TryDequeue(out var a)) {
                a();
            }
        }
    }
}
