// Part of the Unity engine stand-in: handheld device features; this machine has no vibration motor.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate() { }
    }
}
