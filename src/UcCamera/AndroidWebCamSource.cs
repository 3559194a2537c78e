using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace UcCamera
{
    /// <summary>
    /// Marked obsolete with error=true, so any code that still references this class fails to
    /// compile.
    /// </summary>
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    public class AndroidWebCamSource : MonoBehaviour
    {
        /// <summary>
        /// Library name resolved by DllImport at runtime; every extern below binds to it, so
        /// renaming it breaks all native calls together.
        /// </summary>
        const string nativeLibNameAndroid = "OdometryTracker";


        /// <summary>
        /// the desired width of the camera frame we want to obtain
        /// </summary>
        public int requestedFrameWidth = 640;

        /// <summary>
        /// the desired height of the camera frame we want to obtain
        /// </summary>
        public int requestedFrameHeight = 480;

        /// <summary>
        /// The width of a camera frame that we actually have.
        /// If another width or height as requested is set in OnEnable() then that value will be used. -1 if won't have been initialized by native code.
        /// </summary>
        int width = -1;

        /// <summary>
        /// The width of a camera frame that we actually have.
        /// If another width or height as requested is set in OnEnable() then that value will be used. -1 if won't have been initialized by native code.
        /// </summary>
        int height = -1;

        Texture2D camTexture;

        byte[] bufferRGB;

        float[] outOdometryPose = new float[7];

        /// <summary>
        /// Sized for the largest event structure (42 ints); the smaller events use only the first
        /// 21 slots.
        /// </summary>
        int[] outListOfEvents = new int[42]; // 4 events need 21 int and one needs 42 for structure

        // Buffer for receiving odometry tracker status flags. [0]: IsTrackingRunning, 
        byte[] flags = new byte[10];

        // [PLATFORM] implementation details
        int[] frameSize;

        // [PLATFORM] sending and receiving messages are done via strings
        const string newCamFrameAvailable = "newCamFrameAvailable";
        const string getYuvBuffer = "getYuvBuffer";
        const string setBufferConsumed = "setBufferConsumed";


        /// <summary>
        /// The native side receives this managed array; it must stay allocated and at
        /// width*height*3 bytes while native code writes into it.
        /// </summary>
        [DllImport(nativeLibNameAndroid)]
        internal static extern void native_setRGBReference(byte[] rgbRef);


        [DllImport(nativeLibNameAndroid)]
        internal static extern bool native_newFrameAvailable();


        [DllImport(nativeLibNameAndroid)]
        internal static extern int native_getWidth();


        [DllImport(nativeLibNameAndroid)]
        internal static extern int native_getHeight();

        /// <summary>
        /// Initialization of the android webcam on instance enable
        /// </summary>
        public void OnEnable()
        {
            // Passing true means the ARBackground instance is created if missing, so this check
            // only fails if creation itself returns null.
            if (ARBackground.instance(true) != null) // only initialize if we render in ARBackground
            {
                initWebCam();
            }
        }

        /// <summary>
        /// Initialization of the android webcam on script start
        /// </summary>
        public void Start()
        {
            // Start and OnEnable both call this, so on the first activation it runs twice.
            initWebCam();
        }


        private void initWebCam()
        {
            // Every platform reaches this error, since no initialization path other than the log
            // exists here.
            Debug.LogError("AndroidWebCamSource can only be used on Android");
        }


        /// <summary>
        /// Clean up code on instance disable
        /// </summary>
        public void OnDisable()
        {

        }

        public void OnDestroy()
        {
            // Routes destruction through the same cleanup as disabling, so teardown lives in one
            // place.
            OnDisable();
        }
    }
}
