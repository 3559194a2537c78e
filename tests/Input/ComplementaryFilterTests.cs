/*
 * Checks the orientation that ComplementaryFilter derives from timed accelerometer and gyroscope
 * samples. At rest it stays at identity; a gyro step after a long gap is not integrated, while a
 * short step is. Angles are compared with Quaternion.Angle, which gives degrees.
 */
using UcInput;
using UnityEngine;
using Xunit;

namespace Tests.Input
{
    public class ComplementaryFilterTests
    {
        static float angleTo(Quaternion q, Quaternion expected)
        {
            return Quaternion.Angle(q, expected);
        }

        [Fact]
        public void aDeviceLyingStillKeepsOneOrientation()
        {
            var filter = new ComplementaryFilter(0.98f);
            for (int i = 1; i <= 10; i++) {
                // An accelerometer reading along -z and no rotation, ten samples 0.01 apart.
                filter.addAccelMeasurement(new Vector3(0, 0, -1), i * 0.01f);
                filter.addGyroMeasurement(Vector3.zero, i * 0.01f);
            }
            Assert.True(angleTo(filter.getOrientation(), Quaternion.identity) < 0.01f);
        }

        [Fact]
        public void aTurnIsIntegratedButAStepAfterALongGapIsIgnored()
        {
            var filter = new ComplementaryFilter(1f);
            filter.addAccelMeasurement(new Vector3(0, 0, -1), 0.01f);
            filter.addGyroMeasurement(Vector3.zero, 0.01f);
            filter.addGyroMeasurement(Vector3.zero, 0.02f);
            var still = filter.getOrientation();

            // 2 s later: too long a step, nothing is integrated.
            filter.addGyroMeasurement(new Vector3(0, 0, 10f), 2.02f);
            Assert.True(angleTo(filter.getOrientation(), still) < 0.01f);

            // 0.1 s at pi/2 rad/s about z: 9 degrees.
            filter.addGyroMeasurement(new Vector3(0, 0, Mathf.PI / 2), 2.12f);
            Assert.Equal(9f, angleTo(filter.getOrientation(), still), 1);
        }
    }
}
