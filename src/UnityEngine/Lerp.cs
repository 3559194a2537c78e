namespace UnityEngine
{
    /// Smooth following of a target value (a critically damped spring).
    public static class Lerp
    {
        /// One step of dt (already scaled by the speed) towards target; velocity is carried over.
        public static float lerpFloatTo(float current, float target, ref float velocity, float dt)
        {
            var exp = Mathf.Exp(-dt);
            var change = current - target;
            var temp = (velocity + change) * dt;
            velocity = (velocity - temp) * exp;
            return target + (change + temp) * exp;
        }

        /// One step of dt towards target with the spring's stiffness omega.
        public static Vector3 lerpTo(Vector3 current, Vector3 target, Vector3 velocity, float dt, float omega)
        {
            var x = omega * dt;
            var exp = Mathf.Exp(-x);
            var change = current - target;
            var temp = (velocity + omega * change) * dt;
            return target + (change + temp) * exp;
        }
    }
}
