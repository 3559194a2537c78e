using UnityEngine;

namespace UcCamera {
    public class CamIntrinsicsCalculator {
        public interface IntrinsicsListener {
            void setIntrinsicCameraParameters(int frameWidth, int frameHeight, float focalLengthXinPixel, float focalLengthYinPixel, float fovXInDegrees, float fovYInDegrees);
        }

        //get for the captureFormat the intrinsic camera parameters 
        public static void camCamIntrinsics(bool front, int frameWidth, int frameHeight, IntrinsicsListener listener) {
            // The array is all zeros, so the ratios and angles below come out as 0 or NaN.
            float[] intrinsics = new float[4];

            // Width/height ratio of the intrinsic parameters' corresponding sensor
            // dimensions. If this does not match the width/height ratio of the capture
            // format then the intrinsics should be applied to a crop instead of the
            // entire frame.
            float intrinsicsWidth = intrinsics[0];
            float intrinsicsHeight = intrinsics[1];
            float intrinsicsAspectRatio = intrinsicsWidth / intrinsicsHeight;
            float captureFormatAspectRatio = (float)frameWidth / (float)frameHeight;

            float fovX = intrinsics[2];
            float fovY = intrinsics[3];
            // Corrects the vertical angle when the sensor aspect differs from the capture format.
            fovY = fovY * intrinsicsAspectRatio / captureFormatAspectRatio;

            float focalLengthXInPixel = (float)(frameWidth * 0.5 / Mathf.Tan(fovX * 0.5f * Mathf.PI / 180));
            float focalLengthYInPixel = (float)(frameHeight * 0.5 / Mathf.Tan(fovY * 0.5f * Mathf.PI / 180));

            listener.setIntrinsicCameraParameters(frameWidth, frameHeight, focalLengthXInPixel, focalLengthYInPixel, fovX, fovY);
        }

        /**
         * Returns the real FOV in Y from a diagnoal FOV and aspect ratio (with/height)
         */
        public static float calculateFOVy(int FOVdiagonal, float aspectRatio) {
            // Splits a diagonal angle by the aspect ratio. Example: a diagonal of 90 degrees at
            // 4:3 gives a vertical angle of about 61.9 degrees.
            return (float)(2 * Mathf.Atan(Mathf.Tan(FOVdiagonal * Mathf.Deg2Rad / 2) / Mathf.Sqrt(1 + aspectRatio * aspectRatio)) * Mathf.Rad2Deg);
        }

        /**
         * Returns the real FOV in X from a diagnoal FOV and aspect ratio (with/height)
         */
        public static float calculateFOVx(int FOVdiagonal, float aspectRatio) {
            return (float)(2 * Mathf.Atan(Mathf.Tan(FOVdiagonal * Mathf.Deg2Rad / 2) / Mathf.Sqrt(1 + Mathf.Pow(1 / aspectRatio, 2))) * Mathf.Rad2Deg);
        }

        /**
         * This method is needed because in portrait mode the desired intrinsic "FOVy" doesn't equal to the return value of vuforia "phoneCameraFov"
         */
        public static float calcVerticalFieldOfViewForVirtualCam(float FOV_ANGLE_X, float screenHeight, float screenWidth) {
            // tan(fovY/2) = tan(fovX/2) * h/w. Example: 60 degrees at 640x480 gives about 46.8
            // degrees.
            return 2 * (Mathf.Atan(Mathf.Tan(FOV_ANGLE_X * Mathf.Deg2Rad / 2) * screenHeight / screenWidth) * Mathf.Rad2Deg);
        }

        public static float calcVerticalFieldOfViewForVirtualCam2(int FOV_ANGLE_X, float screenHeight, float screenWidth) {
            return 2 * (Mathf.Atan(Mathf.Tan(FOV_ANGLE_X * Mathf.Deg2Rad / 2) * screenHeight / screenWidth) * Mathf.Rad2Deg);
        }

        public static float calcFocalLengthInPixel(float fovAngle, float lengthInPixel) {
            // f = (L/2)/tan(fov/2). Example: 60 degrees over 640 px gives about 554.3.
            return lengthInPixel / 2 / Mathf.Tan(Mathf.Deg2Rad * fovAngle / 2);
        }

        public static float calculateFOVInDegree(float fInPixels, float lengthInPixel) {
            // Inverse of calcFocalLengthInPixel; fInPixels must not be 0.
            return 2f * Mathf.Atan(lengthInPixel / (2 * fInPixels)) * Mathf.Rad2Deg;
        }
    }
}
