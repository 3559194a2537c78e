// Part of the Unity engine stand-in: receives a response body (base of the download handlers).
using System;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_data;
        internal bool m_done;
        internal string m_error;

        public bool isDone { get { return m_done; } }
        public string error { get { return m_error; } }
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }
        public virtual byte[] nativeData { get { return m_data; } }

        protected virtual byte[] GetData() { return m_data; }
        protected virtual string GetText() { var d = GetData(); return d == null ? "" : Encoding.UTF8.GetString(d); }
        protected virtual float GetProgress() { return m_done ? 1f : 0f; }
        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }
        protected virtual void CompleteContent() { }
        protected virtual void ReceiveContentLength(int contentLength) { }

        /// <summary>The whole body has arrived (called on the request's worker thread).</summary>
        internal virtual void receive(byte[] body)
        {
            m_data = body;
            ReceiveContentLength(body.Length);
            // Unity calls ReceiveData for each arriving chunk and stops the download when it
            // returns false; here it runs once with the whole body and its result is ignored.
            ReceiveData(body, body.Length);
            CompleteContent();
        }

        public virtual void Dispose() { }
    }
}
