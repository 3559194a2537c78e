// Part of the Unity engine stand-in: decides whether a server certificate is accepted.
using System;

namespace UnityEngine.Networking
{
    public class CertificateHandler : IDisposable
    {
        protected virtual bool ValidateCertificate(byte[] certificateData) { return false; }
        internal bool validate(byte[] certificateData) { return ValidateCertificate(certificateData); }
        public void Dispose() { }
    }
}
