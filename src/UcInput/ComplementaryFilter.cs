/*
 * Estimates device orientation by integrating gyroscope rates and pulling the result toward the
 * gravity direction seen by the accelerometer. Callers store the latest accelerometer reading with
 * addAccelMeasurement; each addGyroMeasurement then runs one filter step if the time since the
 * previous gyro sample lies in (MIN_TIMESTEP, MAX_TIMESTEP], and getOrientation returns the
 * current estimate. The first valid step only seeds the orientation from the accelerometer.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcInput {

    public class ComplementaryFilter {
        private float kFilter;

        private Pair<Vector3, float> currentAccelMeasurement;
        private Pair<Vector3, float> currentGyroMeasurement;
        private Pair<Vector3, float> previousGyroMeasurement;

        private Quaternion filterQ;
        private Quaternion previousFilterQ;
        private Quaternion accelQ;
        private bool isOrientationInitialized;
        private Vector3 estimatedGravity;
        private Vector3 measuredGravity;
        private Quaternion gyroIntegralQ;

        public float MIN_TIMESTEP = 0.001f;
        public float MAX_TIMESTEP = 1f;

        public ComplementaryFilter(float kFilter) {


            this.kFilter = kFilter;

            currentAccelMeasurement = new Pair<Vector3, float>(new Vector3(), 0f);

            currentGyroMeasurement = new Pair<Vector3, float>(new Vector3(), 0f);
            previousGyroMeasurement = new Pair<Vector3, float>(new Vector3(), 0f);


            filterQ = new Quaternion();
            previousFilterQ = new Quaternion();

            accelQ = new Quaternion();
            isOrientationInitialized = false;
            estimatedGravity = new Vector3();
            measuredGravity = new Vector3();
            gyroIntegralQ = new Quaternion();
        }

        public void addAccelMeasurement(Vector3 vector, float timestampS) {
            currentAccelMeasurement = new Pair<Vector3, float>(vector, timestampS);
        }

        public void addGyroMeasurement(Vector3 vector, float timestampS) {
            currentGyroMeasurement = new Pair<Vector3, float>(vector, timestampS);

            // The previous timestamp starts at 0, so the first sample's delta is its own timestamp
            // and it is skipped if that exceeds MAX_TIMESTEP; the previous sample is replaced even
            // when a step is skipped.
            float dt = timestampS - previousGyroMeasurement.second;

            if (isTimestampDeltaValid(dt)) {
                run_();
            }

            previousGyroMeasurement = currentGyroMeasurement;

        }

        private void run_() {
            // Seeds only previousFilterQ, so filterQ and getOrientation keep their constructor
            // value until the next valid step.
            if (!isOrientationInitialized) {
                accelQ = accelToQuaternion_(currentAccelMeasurement.first);
                previousFilterQ = new Quaternion(accelQ.x, accelQ.y, accelQ.z, accelQ.w);
                isOrientationInitialized = true;
                return;
            }

            float dT = (currentGyroMeasurement.second - previousGyroMeasurement.second);

            Quaternion deltaQ = gyroToQuaternionDelta_(currentGyroMeasurement.first, dT);

            gyroIntegralQ = gyroIntegralQ * deltaQ;

            filterQ = previousFilterQ * deltaQ;

            Quaternion invFilterQ = Quaternion.Inverse(filterQ);
            // The reference gravity (0,0,-1) is rotated into the device frame by the inverse
            // estimate so it can be compared with the measured acceleration direction.
            estimatedGravity = new Vector3(0, 0, -1);
            estimatedGravity = invFilterQ * estimatedGravity;
            estimatedGravity.Normalize();

            measuredGravity = currentAccelMeasurement.first;
            measuredGravity.Normalize();

            Quaternion deltaQAccel =Quaternion.FromToRotation(estimatedGravity, measuredGravity);

            deltaQAccel = Quaternion.Inverse(deltaQAccel);

            /**
             * If kFilter < 1 then we want to correct with the accelerometer quaternion.
             * The accelerometer returns the opposite vector of the device acceleration.
             * This means that we must reverse the vector in order to compensate the error
             * due to measuring the wrong vector.
             */
            Quaternion correctedQ = filterQ * deltaQAccel;

            // kFilter sets how far the gyro estimate is trusted: 1 ignores the accelerometer,
            // while 0.98 moves 2% of the way toward the corrected orientation each step.
            filterQ = Quaternion.Slerp(filterQ, correctedQ, 1 - kFilter);

            previousFilterQ = new Quaternion(filterQ.x, filterQ.y, filterQ.z, filterQ.w);

        }

        public Quaternion getOrientation() {
            return filterQ;
        }

        private Quaternion accelToQuaternion_(Vector3 accel) {
            Vector3 normAccel = accel.normalized;
            return Quaternion.Inverse( Quaternion.FromToRotation(new Vector3(0, 0, -1), normAccel));
        }

        private Quaternion gyroToQuaternionDelta_(Vector3 gyro, float dt) {
            Vector3 normGyro = gyro.normalized;

            // The rate magnitude is converted from radians to degrees for AngleAxis; 1 rad/s over
            // 0.02 s gives about 1.15 degrees around the rate's direction.
            return  Quaternion.AngleAxis(gyro.magnitude * dt * 180 / Mathf.PI, normGyro);
        }

        private bool isTimestampDeltaValid(float timestampDelta) {
            // Zero and negative deltas, as from repeated or out-of-order timestamps, fall under
            // this check as well.
            if (timestampDelta <= MIN_TIMESTEP) {
                return false;
            }
            if (timestampDelta > MAX_TIMESTEP) {
                return false;
            }
            return true;
        }
    }


}
