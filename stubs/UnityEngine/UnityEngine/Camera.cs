// Part of the Unity engine stand-in: a camera (projection math for a pinhole at its transform; nothing renders).
namespace UnityEngine
{
    /// <summary>
    /// Points are projected through a pinhole at the transform, built from fieldOfView and Screen
    /// size; projectionMatrix is stored but never read here, whereas Unity projects through it.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main { get { foreach (var c in FindObjectsOfType<Camera>()) if (c.CompareTag("MainCamera")) return c; return null; } }
        /// <summary>
        /// Unity gives the camera that is rendering now, and null outside rendering; this stub
        /// returns main instead.
        /// </summary>
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return FindObjectsOfType<Camera>(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        /// <summary>
        /// Setting aspect is ignored here; in Unity it overrides the width-to-height ratio until
        /// ResetAspect.
        /// </summary>
        public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } set { } }
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        /// <summary>
        /// The setter ignores its value; Unity's changes the viewport rect.
        /// </summary>
        public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } set { } }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        public RenderTexture targetTexture { get; set; }
        public int targetDisplay { get; set; }
        public bool stereoEnabled { get { return false; } }
        public bool useOcclusionCulling { get; set; } = true;
        public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix; } }
        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

        float focal { get { return pixelHeight * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.InverseTransformPoint(position);
            if (orthographic) return new Vector3(pixelRect.x + pixelWidth * 0.5f + p.x / orthographicSize * pixelHeight * 0.5f, pixelRect.y + pixelHeight * 0.5f + p.y / orthographicSize * pixelHeight * 0.5f, p.z);
            var z = Mathf.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
            return new Vector3(pixelRect.x + pixelWidth * 0.5f + p.x / z * focal, pixelRect.y + pixelHeight * 0.5f + p.y / z * focal, p.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 position) { var s = WorldToScreenPoint(position); return new Vector3((s.x - pixelRect.x) / pixelWidth, (s.y - pixelRect.y) / pixelHeight, s.z); }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var x = position.x - pixelRect.x - pixelWidth * 0.5f; var y = position.y - pixelRect.y - pixelHeight * 0.5f;
            var local = orthographic ? new Vector3(x / (pixelHeight * 0.5f) * orthographicSize, y / (pixelHeight * 0.5f) * orthographicSize, position.z) : new Vector3(x / focal * position.z, y / focal * position.z, position.z);
            return transform.TransformPoint(local);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position) { return ScreenToWorldPoint(new Vector3(pixelRect.x + position.x * pixelWidth, pixelRect.y + position.y * pixelHeight, position.z)); }
        public Vector3 ViewportToScreenPoint(Vector3 position) { return new Vector3(pixelRect.x + position.x * pixelWidth, pixelRect.y + position.y * pixelHeight, position.z); }
        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3((position.x - pixelRect.x) / pixelWidth, (position.y - pixelRect.y) / pixelHeight, position.z); }
        public Ray ScreenPointToRay(Vector3 position) { var o = transform.position; return new Ray(o, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - o); }
        public Ray ViewportPointToRay(Vector3 position) { return ScreenPointToRay(ViewportToScreenPoint(position)); }
        public void Render() { }
        public void ResetAspect() { }
        public void ResetProjectionMatrix() { }
            public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; depth = other.depth;
            cullingMask = other.cullingMask; clearFlags = other.clearFlags; backgroundColor = other.backgroundColor;
            rect = other.rect; targetTexture = other.targetTexture;
            transform.position = other.transform.position; transform.rotation = other.transform.rotation;
        }
    }
}
