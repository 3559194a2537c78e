/*
 * Samples the compass at a fixed interval and keeps a ring of the last n differences between the
 * compass heading, taken relative to a starting heading, and the yaw of a
 * PosePredictingGyroController on the same object. After each sample getMedian fills ma and mb
 * from these differences, and ma is passed to OnCompassSamplingUpdate listeners. Sampling begins
 * once a nonzero starting heading is known and stops on disable.
 */
namespace UcInput {

    using System;
    using System.Collections;
    using System.Collections.Generic;

    using UnityEngine;
    using RenraVo.SimpleUi.Util;

    [System.Obsolete("Use GyroControllerV3 instead")]
    public class CompassController : MonoBehaviour {

        [Tooltip("How often will the compass be sampled to refine the orientation (in seconds)")]
        public float compassUpdateRateInSec = 1;

        List<float> orientationDeltas;
        int n = 40;

        int ptr;

        public float initialCompassHeading = 0; //(in degrees)
        public event UnityEngine.Events.UnityAction<float> OnCompassSamplingUpdate;

        float ma;
        float mb;

        private PosePredictingGyroController gyro;

        private Coroutine samplingRoutine;


        private void OnEnable() {
            gyro = GetComponent<PosePredictingGyroController>();
            // OnEnable runs before Start, so on the first enable orientationDeltas is still null
            // and sampling is started from initCompass instead; this branch only restarts it after
            // a disable.
            if (samplingRoutine == null && orientationDeltas != null && initialCompassHeading != 0) {
                samplingRoutine = StartCoroutine(CompassSampling());
            }
        }

        void Start(){
            orientationDeltas = new List<float>();
            Input.compass.enabled = true;

            MonoCommandFactory.execOnNextUpdate(gameObject, () => initCompass());
        }

        void OnDisable(){
            if (samplingRoutine != null) {
                StopCoroutine(samplingRoutine);
                samplingRoutine = null;
            }
        }

        void initCompass() {
            //wait for the compass to deliver the first offsets, to init
            if (initialCompassHeading == 0) {
                initialCompassHeading = Input.compass.magneticHeading;
                // A zero heading is treated as the compass not having reported yet, so initCompass
                // is scheduled again through execOnNextUpdate.
                if (initialCompassHeading == 0) {
                    MonoCommandFactory.execOnNextUpdate(gameObject, () => initCompass());
                    return;
                }
            }
            if (samplingRoutine == null) {
                samplingRoutine = StartCoroutine(CompassSampling());
            }
        }

        float posAngle(float angle) {
            if (angle < 0f)
                return 360f + angle;
            else if (angle > 359.9f)
                return angle - 360f;
            return angle;
        }

        IEnumerator CompassSampling() {
            while (true) {

                // Example: a heading of 10 with a start of 350 gives -340, which posAngle turns
                // into 20.
                float measuredCompassOffset = posAngle(Input.compass.magneticHeading - initialCompassHeading);

                if (orientationDeltas.Count < n) {
                    orientationDeltas.Add(measuredCompassOffset - gyro.getCurrentOrientation().eulerAngles.y);
                } else {
                    orientationDeltas[ptr] = measuredCompassOffset - gyro.getCurrentOrientation().eulerAngles.y;
                }

                // ptr advances on every sample, so once n values exist each new sample overwrites
                // the oldest one.
                ptr++;
                ptr = ptr % n;

                orientationDeltas.getMedian(out ma, out mb);

                if (OnCompassSamplingUpdate != null) {
                    OnCompassSamplingUpdate(ma);
                }

                yield return new WaitForSeconds(compassUpdateRateInSec);
            }

        }

    }
}
