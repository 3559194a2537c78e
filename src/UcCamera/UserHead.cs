using System;
using UcInput;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera {
    /// <summary>
    /// Util-class with convenience methods for using MainCamera & ARBackground.
    /// </summary>
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    public class UserHead
    {
        public const  bool       ALLOW_SEE_THROUGH = true;
        private static float     verticalFovOfProjector = -1;
        public static string            USER_HEAD = "UserHead";
        private static GameObject _gameObject;
        public static GameObject gameObject {get {
                // Created lazily and cached; mainCamera may replace it with the camera's existing
                // parent.
                if (_gameObject == null) _gameObject = Singleton.aEx_GetOrAddGOSingleton(USER_HEAD);
                return _gameObject;
            }}

        public static GameObject mainCamera
        {
            get
            {
                Log.e(nameof(UserHead),null);
                // With no main camera, a black solid-color camera with an audio listener is
                // created under UserHead.
                if (Camera.main == null) //cant even return user head, because main camera is initialized NOW and is not a child of UserHead yet
                {
                    var              child  = gameObject.aEx_GetOrAddChild("Main Camera");
                    Camera           newCam = child.aEx_GetOrAddComponent<Camera>();
                    child.tag = "MainCamera";
                    newCam.clearFlags = CameraClearFlags.SolidColor;
                    newCam.backgroundColor = Color.black;
                    child.aEx_GetOrAddComponent<AudioListener>();
                    return child;
                }
                Camera        c   = Camera.main;
                GameObject cgo = c.gameObject;
                GameObject p   = cgo.aEx_GetParent();
                {
                    if (!gameObject.Equals(p))
                    {
                        Debug.LogWarning("Main Camera was not a child of UserHead");
                        if (p == null)
                        {
                            Debug.LogWarning("Moving Main Camera to UserHead");
                            gameObject.aEx_addChild(cgo);
                            cgo.transform.localPosition = Vector3.zero;
                        }
                        else //somebody else should be using that object as root
                        {
                            Debug.LogWarning("Main Camera already has a parent="+p);
                            // A foreign parent becomes the new root, so transform and gameObject
                            // then return that parent.
                            _gameObject = p;
                        }
                    }
                    return c.gameObject;
                }
            }
        }

        public static bool hasArBackgroundCreated()
        {
            return (mainCamera.aEx_GetChild("ARBackground")!=null) && mainCamera.aEx_GetChild("ARBackground").activeInHierarchy;
        }

        public static GameObject arBackground
        {
            get {
                // Reading mainCamera first ensures the camera is created and reparented before its
                // child is looked up.
                GameObject _  = mainCamera;
                return mainCamera.aEx_GetOrAddChild("ARBackground");
            }
        }

        /// <summary>
        /// Root transform that all camera and view specific transforms like ARBackground or Main Camera should be lower in the hierarchy!
        /// </summary>
        public static Transform transform {
            get
            {
                return gameObject.transform;
            }
        }

        public static void resetVirtualCamFovs() {
            var fov = rightEyeFov;
            Camera.main.fieldOfView = fov;
        }

        public static void initUserHead(float verticalFovForVirtualCam) {
            verticalFovOfProjector = calculateVerticalFovForVirtualCamera(verticalFovForVirtualCam);
            var arBackground = ARBackground.instance(false).transform;
            Camera.main.transform.localPosition = rightEyeOffset;
            // Places the background opposite the eye offset at distOfCamToBg ahead, so it lines up
            // for the viewing eye.
            arBackground.localPosition = -rightEyeOffset + new Vector3(0, 0, distOfCamToBg);
            Camera.main.fieldOfView = rightEyeFov;
            if (VRHelper.IsHmd()) Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        private static Vector3 rightEyeOffset
        {
            get {
                // Fixed eye offset and field of view for the device checked by isOdgR7; all others
                // use zero offset.
                if (VRHelper.isOdgR7()) return new Vector3(-4.3f, -1.9f, -63.7f);
                return  Vector3.zero;
            }
        }

        public static float rightEyeFov
        {
            get
            {
                if (VRHelper.isOdgR7()) return 15.03f;
                if(VRHelper.IsHmd()) return Camera.main.fieldOfView;
                if (verticalFovOfProjector <= 0){
                    Debug.LogWarning("verticalFovOfProjector not yet set by ArBackground.setBackgroundTexture(..)! fallback to default fov");
                    // Fallback while initUserHead or updateRightEyeFow has not yet stored a
                    // positive value.
                    return 61;
                }
                return verticalFovOfProjector;
            }
        }

        /// <returns>new fov</returns>
        public static float updateRightEyeFow(float verticalFovForVirtualCam) {
            verticalFovOfProjector = calculateVerticalFovForVirtualCamera(verticalFovForVirtualCam);
            resetVirtualCamFovs();
            return verticalFovOfProjector;
        }

        public static float distOfCamToBg
        {
            get
            {
                // A tenth of the clip range, e.g. near 0.3 and far 1000 gives 99.97.
                return (Camera.main.farClipPlane- Camera.main.nearClipPlane) * 0.1f;
            }
        }

        /// <summary>
        /// See Ar-Core documentation - setting this to the aspect-ratio of you current backgroundTexture (ARBackground)!!
        /// Because the VirtualCam always stretches it's fov (and thus the XYZ^4-Projection!) to unity's camera renderComponent-bounds, which are always 1:1.
        /// For IArDevices the developer has to set the correct backgroundTextures (and with it, the projectionMatrix will take care automatically).
        /// For off-dolls or Unity-editor-use the VirtualCam is the one rendering the background texture, because Unity doesn't natively support backgroundRendering 
        ///  => thus the VirtualCam has to be taking care of the aspect itself, but this is only one of the things it needs to do!
        /// </summary>
        private static float calculateVerticalFovForVirtualCamera(float horizontalFovOfHardware) {
            //see ArFountation: ARBackgorund-shader
            //as far as we know it:  is always in landscape = right (default)
            float verticalFov;
            // In mobile portrait the hardware value is converted twice with width and height
            // swapped between the steps, because the camera image stays in landscape.
            if (SystemHelper.isMobile() && (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)) {
                verticalFov = CamIntrinsicsCalculator.calcVerticalFieldOfViewForVirtualCam(
                    CamIntrinsicsCalculator.calcVerticalFieldOfViewForVirtualCam(horizontalFovOfHardware, 
                        Screen.width, Screen.height), 
                    Screen.height, Screen.width); //ArCore landscape mode
            }else {
                verticalFov = CamIntrinsicsCalculator.calcVerticalFieldOfViewForVirtualCam(horizontalFovOfHardware, Screen.height, Screen.width); //ArCore landscape right mode
            }
            return verticalFov;
        }

        public static void initArModeWithSensors() {
            ARBackground.instance();
            WebCamSource.instance().aEx_setEnabled(true);
            initVrModeWithSensor();
        }

        public static void initVrModeWithSensor() {
            UcInput.RotationFuser.instance();
            var _ = mainCamera; //external cam is always first created in here
            RotationByTouchV2.instance().aEx_setEnabled(SystemHelper.isRunningInUnityEditor());
            GyroControllerV3.instance().aEx_setEnabled(true);
        }
    }
}
