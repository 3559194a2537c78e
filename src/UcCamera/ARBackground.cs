/*
 * Renders a camera or movie texture on a quad placed in front of the user's head, sized so the
 * quad fills the view for the camera's field of view. In OnEnable it builds the quad and renderer
 * and loads view angles, native frame size and possibly focal lengths from the fallback fields.
 * setBackgroundTexture then stores the texture and the shared static frame size, derives the
 * intrinsics, positions and scales the plane, and broadcasts a change event. Update watches screen
 * orientation and stereo state and reapplies rotation, aspect fit and flipping. The angle and
 * focal-length conversions come from CamIntrinsicsCalculator.
 */
using System;
using System.Collections;
using UcCamera;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Rendering;

namespace UcCamera {
    /// <summary>
    /// With the error flag set to true, any reference to this type from other code fails to
    /// compile.
    /// </summary>
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    [RequireComponent(typeof(MeshRenderer))]
    public class ARBackground : MonoBehaviour {
        //MIRRORING USER VARIABLES
        [Tooltip("Flip the background image horizontally (upside down)")]
        public bool flipHorizontal = false;
        [Tooltip("Flip the background image vertically")]
        public bool flipVertical = false;
        /// <summary>
        /// When set, OnEnable creates the StereoView on the next update, and while stereo is active
        /// the screen aspect ratio is computed from half the screen width.
        /// </summary>
        [Tooltip("Enable the stereo mode for the background")]
        public bool useStereoView = false;

        /// <summary>
        /// Passed as textureType to setBackgroundTexture; only this value makes
        /// applyScalingAndRotation rotate by screen orientation instead of by
        /// WebCamTexture.videoRotationAngle.
        /// </summary>
        public const string ANDROID_WEB_CAM_TEXTURE = "androidWebCamTexture";
        public const string NATIVE_WEB_CAM_TEXTURE = "nativeWebCamTexture";
        /// <summary>
        /// FILL_COMPLETE_SCREEN enlarges one axis so the texture covers the whole screen and
        /// overflows; SHOW_COMPLETE_TEXTURE shrinks one axis so the whole texture is visible with
        /// empty borders.
        /// </summary>
        public Mode fillBackgroundMode; //the way the texture is mapped inside the whole cam background
        public enum Mode { FILL_COMPLETE_SCREEN, SHOW_COMPLETE_TEXTURE };

        //PUBLIC READONLY VARIABLES
        [ReadOnly]
        public float focalLengthInPixelX = -1;
        /// <summary>
        /// -1 marks a value not yet computed; calcIntrinsics overwrites both focal lengths from the
        /// view angles and the current frame size.
        /// </summary>
        [ReadOnly]
        public float focalLengthInPixelY = -1;
        [ReadOnly]
        public float horizontalViewAngle = -1;
        [ReadOnly]
        public float verticalViewAngle = -1;
        /// <summary>
        /// Resolution the fallback intrinsics refer to; fixVerticalViewAngle compares its aspect
        /// ratio with that of the current texture.
        /// </summary>
        [ReadOnly]
        public float nativeFrameWidth = -1;
        [ReadOnly]
        public float nativeFrameHeight = -1;


        /// <summary>
        /// Fallback intrinsics, filled via setFovFallbackValues, setFxFallbackValues or the
        /// Inspector, and copied into the read-only fields by loadIntrinsicsForDesktopWebcams; -1
        /// means unset.
        /// </summary>
        public float fallbackCameraFx = -1f;
        public float fallbackCameraFy = -1f;
        public float fallbackHorizontalViewAngle = -1;
        public float fallbackVerticalViewAngle = -1;
        public float fallbackNativeFrameWidth = -1;
        public float fallbackNativeFrameHeight = -1;
        /// <summary>
        /// Selects whether the fallback focal lengths (true) or the fallback view angles (false)
        /// are the source of the intrinsics.
        /// </summary>
        public bool useFallbackFxFyValues = false;

        //PRIVATE VARIABLES
        private Texture backgroundTexture = null;
        /// <summary>
        /// Computed as long side over short side, so it is at least 1 whatever the texture's
        /// orientation.
        /// </summary>
        private float aspOfFrames; //relation of frames width and frames height
        /// <summary>
        /// Also long side over short side; in stereo mode the width is halved first.
        /// </summary>
        private float aspOfScreen; //relation of screen width and screen height
        /// <summary>
        /// Plane size in world units that exactly covers the view at the current depth, set by
        /// positionBackgroundPlane and used as the base for aspect fitting.
        /// </summary>
        private Vector2 fullScreenSize = Vector2.zero;
        /// <summary>
        /// Last stereo state seen by Update, used to detect toggles.
        /// </summary>
        private bool stereoViewEnabled = false;
        /// <summary>
        /// Orientation the plane was last laid out for; only updated after the delayed coroutine
        /// applies a change.
        /// </summary>
        private ScreenOrientation oldOrientation = ScreenOrientation.Portrait;
        private String textureType = null;
        /// <summary>
        /// Vertical angle as loaded, kept apart because fixVerticalViewAngle scales
        /// verticalViewAngle in place; calcIntrinsics restarts from this value so repeated calls do
        /// not compound the scaling.
        /// </summary>
        private float loadedVerticalViewAngle = -1;


        /// <summary>
        /// Stores view angles as the fallback source and clears the focal lengths and the
        /// focal-length flag, so loadIntrinsicsForDesktopWebcams uses the angles directly.
        /// </summary>
        public void setFovFallbackValues(float fovX, float fovY, int nativeFrameWidth, int nativeFrameHeight) {
            this.useFallbackFxFyValues = false;
            this.fallbackHorizontalViewAngle = fovX;
            this.fallbackVerticalViewAngle = fovY;
            this.fallbackNativeFrameWidth = nativeFrameWidth;
            this.fallbackNativeFrameHeight = nativeFrameHeight;
            this.fallbackCameraFx = -1;
            this.fallbackCameraFy = -1;
        }
        /// <summary>
        /// Stores focal lengths as the fallback source and derives the matching angles as
        /// 2·atan(size/(2·f)); e.g. fx 500 over 640 px gives 2·atan(0.64) ≈ 65.2°.
        /// </summary>
        public void setFxFallbackValues(float fx, float fy, int frameWidth, int frameHeight) {
            this.useFallbackFxFyValues = true;
            this.fallbackCameraFx = fx;
            this.fallbackCameraFy = fy;
            this.fallbackNativeFrameWidth = frameWidth;
            this.fallbackNativeFrameHeight = frameHeight;
            this.fallbackHorizontalViewAngle = CamIntrinsicsCalculator.calculateFOVInDegree(this.fallbackCameraFx, this.fallbackNativeFrameWidth);
            this.fallbackVerticalViewAngle = CamIntrinsicsCalculator.calculateFOVInDegree(this.fallbackCameraFy, this.fallbackNativeFrameHeight);
        }

        /// <summary>
        /// Size of the current background texture, set by setBackgroundTexture before intrinsics
        /// are computed; static, so shared by all instances.
        /// </summary>
        public static float frameHeight {
            get;
            private set;
        }

        public static float frameWidth {
            get;
            private set;
        }

        /// <summary>
        /// Event name broadcast on the EventBus at the end of each setBackgroundTexture(Texture,
        /// String) call.
        /// </summary>
        public const string EVENT_AR_BACKGROUND_TEXTURE_CHANGED = "onArBackgroundTextureChanged";

        /// <summary>
        /// Finds the component on UserHead.arBackground; with createIfNull false it returns null
        /// when no AR background object exists yet instead of adding the component.
        /// </summary>
        public static ARBackground instance(bool createIfNull = true) {
            if (createIfNull == false) {
                if (UserHead.hasArBackgroundCreated()) {
                    return UserHead.arBackground.GetComponent<ARBackground>();
                }
                return null;
            }

            return UserHead.arBackground.aEx_GetOrAddComponent<ARBackground>();
        }

        private void OnEnable() {
            // When the AR background is handled externally the component disables itself, so none
            // of the quad setup below runs.
            if (VRHelper.IsExternalArBg()) {
                Debug.LogWarning("Because arBgManagedByDevice the arBackground will not be shown");
                this.enabled = false;
                return;
            }

            // Loading may throw when focal-length mode lacks valid values; the error is only
            // logged so the quad is still built, but calcIntrinsics later throws if
            // horizontalViewAngle is still not positive.
            try {
                this.loadFovFromHardware();
            } catch (Exception e) {
                Log.e(e);
            }

            var meshFilter = gameObject.aEx_GetOrAddComponent<MeshFilter>();
            // A fresh unit quad; the scale set later gives it its world size.
            meshFilter.sharedMesh = createQuad("Quad");

            var meshRenderer = gameObject.aEx_GetOrAddComponent<MeshRenderer>();
            // A failure while setting the shader or probe options only logs, so the renderer is
            // still enabled below.
            try {
                meshRenderer.aEx_setShader("Unlit/UnlitTextureAlwaysInBack");
                meshRenderer.receiveShadows = false;
                meshRenderer.useLightProbes = false;
                meshRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
            } catch (Exception e) {
                Log.e(e);
            }

            meshRenderer.enabled = true;

            // Stereo view creation is deferred to the next update through MonoCommandFactory.
            if (this.useStereoView) {
                MonoCommandFactory.execOnNextUpdate(gameObject, () => {
                    StereoView.instance(true);
                });
            }
        }

        /// <summary>
        /// Only hides the quad; the mesh, material and texture stay in place for the next OnEnable.
        /// </summary>
        public void OnDisable() {
            var meshRenderer = GetComponent<MeshRenderer>();

            if (meshRenderer != null)
                meshRenderer.enabled = false;
        }

        private void Update() {
            var newOrient = Screen.orientation;
            // oldOrientation changes only inside the coroutine, so during its 0.1 s delay each
            // frame starts another one; those later coroutines find the orientation already
            // applied and do nothing.
            if (newOrient != oldOrientation && this.backgroundTexture != null) {
                //da nur orientation = z.B. LandscapeLeft . Um Flackern zu unterbinden wird die Bg-Aktuallisierung verzögert (obwohl neuer Frame denoch als erstes angezeigt wird) 
                StartCoroutine(updateBgBasedOnNewOrientation(newOrient));
            } else {
                // Without an orientation change, a stereo toggle recomputes the screen aspect
                // ratio with half or full width and re-fits the plane from the existing
                // fullScreenSize.
                if (this.useStereoView) {
                    bool stereoIsEnabled = StereoView.instance(false).enabled;
                    if (this.stereoViewEnabled != stereoIsEnabled) {
                        recalcScreenAspectRatio(stereoIsEnabled);
                        applyScalingAndRotation(backgroundTexture, newOrient);

                        this.stereoViewEnabled = stereoIsEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// Rechecks after the delay because the orientation may have changed back; the layout is
        /// redone only on Android and iOS, but oldOrientation is updated on any platform.
        /// </summary>
        private IEnumerator updateBgBasedOnNewOrientation(ScreenOrientation o) {
            yield return new WaitForSeconds(0.1f);

            if (o != oldOrientation && this.backgroundTexture != null) {
                oldOrientation = o;
                if (SystemHelper.isAndroid() || SystemHelper.is_iOS()) {
                    if (useStereoView) {
                        recalcScreenAspectRatio(StereoView.instance(false).enabled);
                    }
                    applyScalingAndRotation(this.backgroundTexture, o);

                    // Called without an argument, so the plane keeps its current depth, clamped to
                    // the clip planes, and is resized and re-fitted for the new orientation.
                    setBackgroundToCamDistance();
                }
            }
            yield return null;
        }

        /// <summary>
        /// E.g. 1920×1080: without stereo 1920/1080 ≈ 1.778; with stereo 960 is compared with 1080,
        /// giving 1080/960 = 1.125.
        /// </summary>
        private void recalcScreenAspectRatio(bool stereoViewEnabled) {
            if (stereoViewEnabled) {
                //bei StereoView-Modus wird nur die halbe breite beherbegt da nachher der StereoView sorgt dass das Bild für ein Auge einmal angezeigt wird
                this.aspOfScreen = (Screen.width / 2.0f > Screen.height) ? ((Screen.width / 2.0f) / Screen.height) : (Screen.height / (Screen.width / 2.0f));
            } else {
                this.aspOfScreen = (Screen.width > Screen.height) ? ((float)Screen.width / (float)Screen.height) : ((float)Screen.height / (float)Screen.width);
            }
        }

        /// <summary>
        /// Unit quad centred on the origin in the XY plane, from -0.5 to 0.5, with UV corners
        /// matching the vertex corners; triangles 0-1-2 and 2-1-3 share the 1-2 diagonal.
        /// </summary>
        private Mesh createQuad(String name) {
            Vector3[] vertices = {
                new Vector3(0.5f, 0.5f, 0.0f),
                new Vector3(0.5f, -0.5f, 0.0f),
                new Vector3(-0.5f, 0.5f, 0.0f),
                new Vector3(-0.5f, -0.5f, 0.0f)
            };

            Vector2[] uv = {
                new Vector2(1.0f, 1.0f),
                new Vector2(1.0f, 0f),
                new Vector2(0f, 1.0f),
                new Vector2(0f, 0f),
            };
            int[] triangles = {0, 1, 2, 2, 1, 3};

            var mesh = new Mesh {
                vertices = vertices,
                uv = uv,
                triangles = triangles
            };
            mesh.name = name;
            mesh.RecalculateNormals();

            return mesh;
        }

        /// <summary>
        /// Only the desktop webcam path exists; it fills the view angles, native frame size and
        /// possibly focal lengths from the fallback fields.
        /// </summary>
        private void loadFovFromHardware() {
            this.loadIntrinsicsForDesktopWebcams();
        }

        private void loadIntrinsicsForDesktopWebcams() {
            // Whatever fallback values are set after this call, whether by it or in the Inspector,
            // are copied into the read-only fields below.
            WebCamSelectionHelper.loadKnownCamIntrinsics(this);

            nativeFrameWidth = fallbackNativeFrameWidth;
            nativeFrameHeight = fallbackNativeFrameHeight;

            this.horizontalViewAngle = fallbackHorizontalViewAngle;
            this.verticalViewAngle = fallbackVerticalViewAngle;
            this.loadedVerticalViewAngle = this.verticalViewAngle;

            // In focal-length mode the view angles are rederived from fx, fy and the native frame
            // size, replacing any loaded angles, with a warning when a loaded angle differs.
            if (this.useFallbackFxFyValues) {
                // Non-positive focal lengths count as unset; the throw skips the rest and is
                // caught in OnEnable, after the angles above were already copied.
                if (this.fallbackCameraFx <= 0 || this.fallbackCameraFy <= 0) {
                    throw new Exception("fallbackCameraFx or fallbackCameraFy not set");
                }

                this.focalLengthInPixelX = this.fallbackCameraFx;
                this.focalLengthInPixelY = this.fallbackCameraFy;

                var calcFovX = CamIntrinsicsCalculator.calculateFOVInDegree(this.focalLengthInPixelX, nativeFrameWidth);
                var calcFovY = CamIntrinsicsCalculator.calculateFOVInDegree(this.focalLengthInPixelY, nativeFrameHeight);

                if (this.horizontalViewAngle != -1 && this.horizontalViewAngle != calcFovX) {
                    Debug.LogWarning("replacing horizontalViewAngle=" + this.horizontalViewAngle + " with " + calcFovX);
                }

                if (this.verticalViewAngle != -1 && this.verticalViewAngle != calcFovY) {
                    Debug.LogWarning("replacing verticalViewAngle=" + this.verticalViewAngle + " with " + calcFovY);
                }

                this.horizontalViewAngle = calcFovX;
                this.verticalViewAngle = calcFovY;
                this.loadedVerticalViewAngle = this.verticalViewAngle;
            }
        }

        /// <summary>
        /// Must run after frameWidth and frameHeight are set and after a positive horizontal angle
        /// was loaded; focal lengths follow as size/2/tan(angle/2), e.g. 60° over 640 px gives
        /// 320/tan 30° ≈ 554 px.
        /// </summary>
        private void calcIntrinsics() {
            if (this.horizontalViewAngle <= 0) {
                throw new Exception("calcIntrinsics: horizontalViewAngle and verticalViewAngle not set " +
                    "via ARBackground.loadFovFromHardware() before intrinsics were calculated");
            }


            var calculatedVerticalFOV = CamIntrinsicsCalculator.calcVerticalFieldOfViewForVirtualCam(
                this.horizontalViewAngle, ARBackground.frameHeight, ARBackground.frameWidth);

            //update vertical FOV if not known by hardware or calibration
            this.verticalViewAngle = this.loadedVerticalViewAngle;
            // A negative loaded value means the vertical angle is unknown, so
            // 2·atan(tan(h/2)·height/width) is used; e.g. 60° with 640×480 gives 2·atan(0.433) ≈
            // 46.8°.
            if (this.verticalViewAngle < 0) {
                this.verticalViewAngle = calculatedVerticalFOV;
            }

            this.fixVerticalViewAngle();

            this.focalLengthInPixelX = CamIntrinsicsCalculator.calcFocalLengthInPixel(this.horizontalViewAngle, ARBackground.frameWidth);
            this.focalLengthInPixelY = CamIntrinsicsCalculator.calcFocalLengthInPixel(this.verticalViewAngle, ARBackground.frameHeight);
        }

        /// <summary>
        /// E.g. native 1280×720 (1.778) with a 640×480 texture (1.333) multiplies by 1.333, so 45°
        /// becomes 60°.
        /// </summary>
        private void fixVerticalViewAngle() {
            //in dieser Funktion wird der Vertikale FOV so gefixt dass der Rest der Funktionie richtig funktioniert
            var camAspectRatio = nativeFrameWidth / nativeFrameHeight;
            var frameAspectRatis = ARBackground.frameWidth / ARBackground.frameHeight;
            this.verticalViewAngle = this.verticalViewAngle * (camAspectRatio / frameAspectRatis);
        }

        /// <summary>
        /// Called on every re-layout, so the screen aspect ratio also follows the current stereo
        /// state.
        /// </summary>
        private void calcBackgroundSize(Texture t) {
            this.aspOfFrames = (t.width > t.height) ? ((float)t.width / (float)t.height) : ((float)t.height / (float)t.width);
            recalcScreenAspectRatio(this.stereoViewEnabled);
        }

        /// <summary>
        /// Returns without change when no texture is set. Rotation comes from the screen
        /// orientation for the Android type and from the negated videoRotationAngle for other
        /// WebCamTextures; other textures keep their rotation.
        /// </summary>
        private void applyScalingAndRotation(Texture t, ScreenOrientation newOrient) {
            if (t == null)
                return;

            bool fixFlipHorizontal = false;
            bool fixFlipVertical = false;
            if (textureType == ARBackground.ANDROID_WEB_CAM_TEXTURE) {
                applyDeviceRotationToBackground(newOrient, ref fixFlipHorizontal, ref fixFlipVertical);
            }
            else if (t is WebCamTexture) {
                var webCamTexture = t as WebCamTexture;
                setBackgroundRotation(-webCamTexture.videoRotationAngle);
            }

            // Starts from the size that covers the screen exactly and changes one axis to restore
            // the texture's aspect ratio.
            var newSize = new Vector2(this.fullScreenSize.x, this.fullScreenSize.y);

            //plane still not scaled so that the aspect fit into the screen. ensure the right aspect fit
            if ((Screen.width / Screen.height) != this.aspOfFrames) { //if the background is not square
                if (Screen.width > Screen.height) {
                    //landscape
                    if (this.aspOfFrames < this.aspOfScreen) { //if background is widther than the screen
                        // E.g. landscape ratio 1.778, full size 20.5×11.55, texture ratio 1.333:
                        // fill gives height 20.5/1.333 ≈ 15.4 with top and bottom overflowing;
                        // show-all gives width 11.55×1.333 ≈ 15.4 with side borders.
                        if (fillBackgroundMode == Mode.FILL_COMPLETE_SCREEN) { //width has fit to screen already, now fix height
                            newSize.y = (fullScreenSize.x / this.aspOfFrames);
                        }
                        else if (fillBackgroundMode == Mode.SHOW_COMPLETE_TEXTURE) {
                            //fix width
                            newSize.x = fullScreenSize.y * this.aspOfFrames;
                        }
                    }
                    else { //if background is heigher than the screen
                        if (fillBackgroundMode == Mode.FILL_COMPLETE_SCREEN) {
                            newSize.x = fullScreenSize.y * this.aspOfFrames;
                        }
                        else if (fillBackgroundMode == Mode.SHOW_COMPLETE_TEXTURE) {
                            newSize.y = (fullScreenSize.x / this.aspOfFrames);
                        }
                    }
                }
                else { //portrait
                    // On desktop portrait screens the width is derived from the full height and
                    // the frame ratio, whatever the mode.
                    if (SystemHelper.isDesktop()) {
                        newSize.x = fullScreenSize.y * this.aspOfFrames;
                    }
                    else if (this.aspOfFrames < this.aspOfScreen) {
                        if (fillBackgroundMode == Mode.FILL_COMPLETE_SCREEN) { //von oben und unten abschneiden                            
                            newSize.x = fullScreenSize.y;
                            newSize.y = (fullScreenSize.y / aspOfFrames);
                        }
                        else if (fillBackgroundMode == Mode.SHOW_COMPLETE_TEXTURE) { //seitlich weiß lassen
                            newSize.y = fullScreenSize.y / this.aspOfScreen;
                            newSize.x = newSize.y * this.aspOfFrames;
                        }
                    }
                    else { //background is widther than the screen
                        if (fillBackgroundMode == Mode.FILL_COMPLETE_SCREEN) {
                            newSize.x = fullScreenSize.y / this.aspOfScreen;
                            newSize.y = newSize.x * this.aspOfFrames;
                        }
                        else if (fillBackgroundMode == Mode.SHOW_COMPLETE_TEXTURE) {
                            newSize.x = fullScreenSize.y;
                            newSize.y = fullScreenSize.y / this.aspOfFrames;
                        }
                    }
                }
            }

            //apply results to plane
            this.transform.localScale = new Vector3(newSize.x, newSize.y, .1f);
            // Device flags and user flags are OR-ed, so a user setting cannot cancel a flip the
            // device orientation requires.
            applyFlippingFlags(fixFlipHorizontal || this.flipHorizontal, fixFlipVertical || this.flipVertical);
        }

        /// <summary>
        /// Orientations other than the four listed, such as AutoRotation or Unknown, leave rotation
        /// and flip flags unchanged.
        /// </summary>
        void applyDeviceRotationToBackground(ScreenOrientation newOrient, ref bool fixFlipHorizontal, ref bool fixFlipVertical) {
            switch (newOrient) {
                case ScreenOrientation.Portrait:
                    setBackgroundRotation(-90);
                    fixFlipVertical = true;
                    break;
                case ScreenOrientation.PortraitUpsideDown:
                    setBackgroundRotation(90);
                    fixFlipVertical = true;
                    break;
                case ScreenOrientation.LandscapeLeft:
                    setBackgroundRotation(180);
                    fixFlipHorizontal = true;
                    break;
                case ScreenOrientation.LandscapeRight:
                    setBackgroundRotation(0);
                    fixFlipHorizontal = true;
                    break;
            }
        }

        /// <summary>
        /// Rotates only around the local Z axis, in the plane of the quad.
        /// </summary>
        void setBackgroundRotation(int rotInDegree) {
            transform.localRotation = Quaternion.Euler(Vector3.forward * rotInDegree);
        }

        /// <summary>
        /// Negates with -Abs, so applying the same flag twice keeps the axis flipped instead of
        /// turning it back; with neither flag set the scale is left as is.
        /// </summary>
        void applyFlippingFlags(bool horizFlip, bool vertFlip) {
            if (horizFlip == true || vertFlip == true)
                transform.localScale = new Vector3(horizFlip ? -Mathf.Abs(this.transform.localScale.x) : this.transform.localScale.x, vertFlip ? -Mathf.Abs(this.transform.localScale.y) : this.transform.localScale.y, this.transform.localScale.z);
        }

        /// <summary>
        /// Reading .material gives this renderer its own material instance; the texture is set
        /// before calcIntrinsics, and the plane is placed at UserHead.distOfCamToBg.
        /// </summary>
        private void initBackgroundTexture(Texture texture) {
            Material mat = GetComponent<MeshRenderer>().material;

            if (mat.mainTexture != texture) {
                mat.mainTexture = texture;
            }

            calcIntrinsics();

            float distOfCamToBg = UserHead.distOfCamToBg;
            this.calcPosAndScaleOfBgPlane(texture, distOfCamToBg);
        }

        /// <summary>
        /// A non-positive argument keeps the current depth. The depth is clamped between 1.1× the
        /// near and 0.99× the far clip plane of Camera.main, e.g. 0.33 to 990 for 0.3 and 1000;
        /// returns the depth applied.
        /// </summary>
        private float setBackgroundToCamDistance(float newDistOfBgToCam = -1) {
            if (newDistOfBgToCam <= 0) {
                newDistOfBgToCam = getBackgroundToCamDistance();
            }

            newDistOfBgToCam = Mathf.Clamp(newDistOfBgToCam, Camera.main.nearClipPlane * 1.1f, Camera.main.farClipPlane * 0.99f);
            calcPosAndScaleOfBgPlane(backgroundTexture, newDistOfBgToCam);

            return getBackgroundToCamDistance();
        }

        /// <summary>
        /// Sum of this plane's local Z and its parent's local Z.
        /// </summary>
        public float getBackgroundToUserHeadDistance() {
            return this.transform.localPosition.z + this.gameObject.aEx_GetParent().transform.localPosition.z;
        }

        private float getBackgroundToCamDistance() {
            return this.transform.localPosition.z;
        }

        /**
         * Calculates the Position and Scale of the background plane
         */
        private void calcPosAndScaleOfBgPlane(Texture t, float distOfCamToBg) {
            // Order matters: aspect ratios first, then depth and full-screen size from the
            // single-eye angle returned by UserHead.updateRightEyeFow, then aspect fitting,
            // rotation and flips.
            calcBackgroundSize(t);

            //recalc camValues whith corrected distance needed for stereoView      
            float fowOfSingleEye = UserHead.updateRightEyeFow(this.horizontalViewAngle);

            //Position Background-Plane
            positionBackgroundPlane(distOfCamToBg, fowOfSingleEye, this.aspOfFrames);

            applyScalingAndRotation(t, Screen.orientation);
        }

        /// <summary>
        /// Visible height at depth d is 2·d·tan(fov/2); e.g. 60° at 10 units gives ≈ 11.55, and
        /// with screen ratio 1.778 the full width is ≈ 20.5. Only Z of the position changes.
        /// </summary>
        private void positionBackgroundPlane(float distOfCamToBg, float fieldOfView, float aspectRatio) {
            //position background plane
            Vector3 backgroundPlaneExactXYPos = transform.localPosition;
            backgroundPlaneExactXYPos.z = distOfCamToBg;
            transform.localPosition = backgroundPlaneExactXYPos;

            //scale planeA to fullscreen size
            fullScreenSize.y = Mathf.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * distOfCamToBg * 2;
            fullScreenSize.x = fullScreenSize.y * this.aspOfScreen;

            //scale background plane
            transform.localScale = new Vector3(fullScreenSize.y * aspectRatio, fullScreenSize.y, .1f);
        }

        /// <summary>
        /// Order matters: calcIntrinsics reads the static frame size, and UserHead.initUserHead
        /// receives the horizontal angle once settled. The texture must be non-null since its size
        /// is read at once; always returns true.
        /// </summary>
        public bool setBackgroundTexture(Texture newBackground, String textureType = null) {
            this.textureType = textureType;
            this.backgroundTexture = newBackground;

            //take texture size as frame size
            ARBackground.frameHeight = this.backgroundTexture.height;
            ARBackground.frameWidth = this.backgroundTexture.width;

            this.initBackgroundTexture(this.backgroundTexture);
            UserHead.initUserHead(this.horizontalViewAngle);

            EventBus.Broadcast(ARBackground.EVENT_AR_BACKGROUND_TEXTURE_CHANGED);
            return true;
        }

        /// <summary>
        /// Skips when the same texture is already set; the cast selects the overload that takes a
        /// type string.
        /// </summary>
        public void setBackgroundTexture(Texture2D newBgTex) {
            if (this.backgroundTexture != newBgTex) {
                setBackgroundTexture(newBgTex as Texture, "Texture2D");
            }
        }

        /// <summary>
        /// Overwrites the current texture's pixels in place; it must be a Texture2D, since as
        /// yields null otherwise, and the raw data must match its size and format.
        /// </summary>
        public void setBackgroundTexture(byte[] img) {
            Texture2D backgroundTexture = this.backgroundTexture as Texture2D;
            backgroundTexture.LoadRawTextureData(img);
            backgroundTexture.Apply();
        }

        public Texture getBackgroundTexture() {
            return this.backgroundTexture;
        }

        [Obsolete]
        public bool isMovieBackground() {
            // True when the current texture is a MovieTexture.
            return this.backgroundTexture as MovieTexture != null;
        }
    }
}
