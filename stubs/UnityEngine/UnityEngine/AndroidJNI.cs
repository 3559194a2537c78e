// Part of the Unity engine stand-in: JNI thread attachment (no Java VM here: no-ops).
namespace UnityEngine
{
    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { return 0; }
        public static int DetachCurrentThread() { return 0; }
    }
}
