// Part of the Unity engine stand-in: a request body from bytes.
namespace UnityEngine.Networking
{
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_data = data ?? new byte[0]; }
    }
}
