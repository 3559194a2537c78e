/*
 * Acts as a MonoBehaviour facade on the AR background object that forwards every IWebCamSource
 * call to a lazily chosen backend component. That backend is NativeWebCamSource when
 * useNativeSource is set, otherwise DefaultWebCamSource, and the other backend is disabled if
 * present. The choice is fixed at the first call, so useNativeSource must be set before enabling
 * or any forwarded call. Enabling or disabling this component toggles the chosen backend.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace UcCamera
{
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    [RequireComponent(typeof(ARBackground))]
    public class WebCamSource : MonoBehaviour, IWebCamSource
    {
        public bool useNativeSource;
        private IWebCamSource actualWebCamSource;

        /// <summary>
        /// With createIfNull false it returns null when no AR background exists and never adds the
        /// component; otherwise it gets or adds the component on UserHead.arBackground.
        /// </summary>
        public static WebCamSource instance(bool createIfNull = true)
        {
            if (!createIfNull)
                return UserHead.hasArBackgroundCreated() ? UserHead.arBackground.GetComponent<WebCamSource>() : null;

            return UserHead.arBackground.aEx_GetOrAddComponent<WebCamSource>();
        }

        private IWebCamSource getActualSource()
        {
            // Once a backend is cached, later changes to useNativeSource are ignored.
            if (actualWebCamSource == null)
            {
                if (useNativeSource)
                {
                    gameObject.aEx_setEnabledIfFound<DefaultWebCamSource>(false);
                    actualWebCamSource = gameObject.aEx_GetOrAddComponent<NativeWebCamSource>();
                }
                else
                {
                    gameObject.aEx_setEnabledIfFound<NativeWebCamSource>(false);
                    actualWebCamSource = gameObject.aEx_GetOrAddComponent<DefaultWebCamSource>();
                }
            }

            return actualWebCamSource;
        }

        /// <summary>
        /// Because this calls getActualSource, the backend is chosen as soon as the component is
        /// enabled, using useNativeSource as it stands then.
        /// </summary>
        public void OnEnable()
        {
            (getActualSource() as MonoBehaviour).enabled = true;
        }

        public void OnDisable()
        {
            (getActualSource() as MonoBehaviour).enabled = false;
        }

        public void removeFrameListener()
        {
            getActualSource().removeFrameListener();
        }

        public void setFrameListener(Func<IWebCamSource, WebCamSettings, bool> frameListener)
        {
            getActualSource().setFrameListener(frameListener);
        }

        public byte[] getByteArray()
        {
            return getActualSource().getByteArray();
        }

        public bool useColor()
        {
            return getActualSource().useColor();
        }

        public bool useGray()
        {
            return getActualSource().useGray();
        }

        public void reset()
        {
            getActualSource().reset();
        }

        public Color32[] getColorPixels()
        {
            return getActualSource().getColorPixels();
        }

        public void setRequestedFrameSize(int width, int height)
        {
            getActualSource().setRequestedFrameSize(width, height);
        }
    }
}
