// Part of the Unity engine stand-in: an asynchronous Resources load.
namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
