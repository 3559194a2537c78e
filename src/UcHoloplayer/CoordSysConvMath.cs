/*
 * Converts rotations and positions between a web frame, given as Float4 values with angles in
 * radians, and Unity's frame, which uses degrees and quaternions. Positions swap x and z.
 * Rotations negate axes, convert units and compose per-axis quaternions in fixed orders, and some
 * variants add a ±90° or 180° yaw.
 */
using UnityEngine;

namespace UcHoloplayer
{
    /// <summary>
    /// Converts from webgl to VR euler and position and back.
    /// </summary>
    public class CoordSysConvMath
    {
        /// <summary>
        /// Returns the values needed for editor and VR
        /// </summary>
        /// <param name="webRot"></param>
        /// <returns></returns>
        public static Vector3 fromWebRotToUnityPitchRoll(Float4 webRot)
        {
            // Example: webRot (0,0,0) gives Euler (0,180,0), a 180° yaw whose eulerAngles are
            // (0,180,0); after the two adjustments the result is (0,360,0), so y can exceed 360.
            Vector3 euler = fromWebToUnityQuat(webRot).eulerAngles;
            euler.x = -euler.x;
            euler.y = 180 + euler.y;
            return euler;
        }

        /// <summary>
        /// Returns the values needed for timetravel animation in VR
        /// </summary>
        /// <param name="rotI"></param>
        /// <returns></returns>
        public static Quaternion fromWebToUnityAnimQuat(Float4 rotI)
        {
            rotI.y = -rotI.y;
            return fromWebToUnityQuat2(rotI);
        }

        private static Quaternion fromWebToUnityQuat(Float4 webRot)
        {
            Vector3 e = fromWebRotToUnityEuler(webRot);
            // Pitch is applied outermost and roll innermost; swapping the order gives a different
            // rotation for non-zero angles.
            Quaternion qPitch = Quaternion.Euler(e.x, 0, 0);
            Quaternion qYaw = Quaternion.Euler(0, e.y, 0);
            Quaternion qRoll = Quaternion.Euler(0, 0, e.z);
            Quaternion rotVR = qPitch * qYaw * qRoll;
            return rotVR;
        }

        private static Vector3 fromWebRotToUnityEuler(Float4 webRot)
        {
            Vector3 r1 = new Vector3()
            {
                x = -(webRot.x * Mathf.Rad2Deg),
                y = 180 - (webRot.y * Mathf.Rad2Deg),
                z = -(webRot.z * Mathf.Rad2Deg)
            };
            return r1;
        }

        public static Vector3 fromWebToUnityPos(Float4 webPos)
        {
            // Swapping x and z is its own inverse: web (1,2,3) maps to (3,2,1), and
            // fromUnityToWebPos returns (1,2,3,0), with w always zero.
            return new Vector3(webPos.z, webPos.y, webPos.x);
        }

        public static Float4 fromUnityToWebPos(Vector3 unityPos)
        {
            return new Float4(unityPos.z, unityPos.y, unityPos.x, 0f);
        }

        public static Quaternion fromWebToUnityQuat3(Float4 webRot)
        {
            return fromWebToUnityQuat2(webRot) * Quaternion.Euler(0, 90, 0);
        }

        public static Quaternion fromWebToUnityQuat4(Float4 webRot)
        {
            return fromWebToUnityQuat2(webRot) * Quaternion.Euler(0,-90,0);
        }

        public static Float4 fromUnityToWebQuat3(Quaternion unityRot)
        {
            // The -90° yaw cancels the +90° that fromWebToUnityQuat3 adds before the shared
            // conversion.
            return fromUnityToWebQuat(unityRot*Quaternion.Euler(0,-90,0));
        }

        public static Float4 fromUnityToWebQuat(Quaternion unityRot)
        {
            //We need to swap pitch and yaw due to the gyroscope always being in landscape mode
            unityRot = new Quaternion(unityRot.y, unityRot.x, unityRot.z, unityRot.w);
            Vector3 ueleresult = unityRot.eulerAngles;
            // eulerAngles are in 0..360 degrees, so after scaling by -π/180 each component lies in
            // (-2π, 0]; for example, 90° becomes about -1.571.
            ueleresult *= (Mathf.PI / 180f) * -1;
            return new Float4(ueleresult.z, ueleresult.x, ueleresult.y, 0F);
        }

        public static Quaternion fromWebToUnityQuat2(Float4 webRot)
        {
            float rollX = -1 * webRot.z * Mathf.Rad2Deg;
            float yawY = -1 * webRot.y * Mathf.Rad2Deg;
            float pitchZ = -1 * webRot.x * Mathf.Rad2Deg;

            Quaternion pitch = Quaternion.Euler(rollX, 0, 0);
            Quaternion yaw = Quaternion.Euler(0, yawY, 0);
            Quaternion roll = Quaternion.Euler(0, 0, pitchZ);

            // Roll is outermost and pitch innermost, the reverse of fromWebToUnityQuat's order.
            Quaternion rot = roll * yaw * pitch;
            return rot;
        }

        //transforms taken from http://wiki.panotools.org/Hugin_-_Unity_Tutorial 
        public static Quaternion fromXmpToUnityRotQuad(Vector3 xmpRotation)
        {
            var pitchAndYaw = Quaternion.Euler(0, 180, 0);
            return pitchAndYaw * Quaternion.Euler(xmpRotation * Mathf.Rad2Deg);
        }
    }
}
