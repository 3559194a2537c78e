// Part of the Unity engine stand-in: the async operation of a sent UnityWebRequest.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        public override float progress { get { return webRequest != null ? webRequest.downloadProgress : base.progress; } }
    }
}
