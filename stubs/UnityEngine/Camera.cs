// Stands in for the Unity engine: Camera, its settings and the real projection math (nothing is rendered).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static readonly List<Camera> mCameras = new List<Camera>();

        private float mAspect = -1f;
        private Rect mRect = new Rect(0f, 0f, 1f, 1f);

        public Camera()
        {
            fieldOfView = 60f;
            nearClipPlane = 0.3f;
            farClipPlane = 1000f;
            orthographicSize = 5f;
            cullingMask = -1;
            clearFlags = CameraClearFlags.Skybox;
            backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
            lock (mCameras)
            {
                mCameras.Add(this);
            }
        }

        // The first enabled camera tagged MainCamera on an active object.
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras)
                {
                    if (c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        // Set only while a camera renders, which never happens in the stand-in.
        public static Camera current
        {
            get { return null; }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> live = new List<Camera>();
                lock (mCameras)
                {
                    mCameras.RemoveAll(c => c == null);
                    foreach (Camera c in mCameras)
                    {
                        if (c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy)
                        {
                            live.Add(c);
                        }
                    }
                }
                live.Sort((a, b) => a.depth.CompareTo(b.depth));
                return live.ToArray();
            }
        }

        public float fieldOfView { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; }
        public float depth { get; set; }
        public int cullingMask { get; set; }
        public int eventMask { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
        public bool useOcclusionCulling { get; set; }
        public bool hdr { get; set; }

        public Rect rect
        {
            get { return mRect; }
            set { mRect = value; }
        }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(mRect.x * w, mRect.y * h, mRect.width * w, mRect.height * h);
            }
            set
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                mRect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }

        public int pixelWidth
        {
            get { return (int)pixelRect.width; }
        }

        public int pixelHeight
        {
            get { return (int)pixelRect.height; }
        }

        public float aspect
        {
            get
            {
                if (mAspect > 0f)
                {
                    return mAspect;
                }
                Rect r = pixelRect;
                return r.height > 0f ? r.width / r.height : 1f;
            }
            // Any value of zero or less makes the getter fall back to the rect's ratio; Unity has
            // ResetAspect for returning to that ratio.
            set { mAspect = value; }
        }

        // Camera space looks down -z, as the engine's does; scale plays no part.
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 world = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
                return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * world.inverse;
            }
        }

        public Matrix4x4 cameraToWorldMatrix
        {
            get { return worldToCameraMatrix.inverse; }
        }

        /// <summary>
        /// Read-only here and always built from the camera's settings, where Unity's
        /// projectionMatrix and worldToCameraMatrix can be set to custom matrices.
        /// </summary>
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (orthographic)
                {
                    float halfW = orthographicSize * aspect;
                    return Matrix4x4.Ortho(-halfW, halfW, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
                }
                return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
        }

        // x, y in 0..1 over the camera's rect; z is the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 cam = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector4 clip = projectionMatrix * new Vector4(cam.x, cam.y, cam.z, 1f);
            float w = clip.w != 0f ? clip.w : 1f;
            return new Vector3(clip.x / w * 0.5f + 0.5f, clip.y / w * 0.5f + 0.5f, -cam.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 near;
            Vector3 far;
            ViewportToCameraLine(position, out near, out far);
            float t = (-position.z - near.z) / (far.z - near.z);
            return cameraToWorldMatrix.MultiplyPoint3x4(near + (far - near) * t);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near;
            Vector3 far;
            ViewportToCameraLine(position, out near, out far);
            Matrix4x4 toWorld = cameraToWorldMatrix;
            Vector3 origin = toWorld.MultiplyPoint3x4(near);
            return new Ray(origin, toWorld.MultiplyPoint3x4(far) - origin);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }

        // The camera-space points on the near and far planes under a viewport point.
        private void ViewportToCameraLine(Vector3 viewport, out Vector3 near, out Vector3 far)
        {
            Matrix4x4 inv = projectionMatrix.inverse;
            float x = viewport.x * 2f - 1f;
            float y = viewport.y * 2f - 1f;
            near = inv.MultiplyPoint(new Vector3(x, y, -1f));
            far = inv.MultiplyPoint(new Vector3(x, y, 1f));
        }

        // Takes the other camera's settings, placement and layer.
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView;
            nearClipPlane = other.nearClipPlane;
            farClipPlane = other.farClipPlane;
            orthographic = other.orthographic;
            orthographicSize = other.orthographicSize;
            depth = other.depth;
            cullingMask = other.cullingMask;
            eventMask = other.eventMask;
            clearFlags = other.clearFlags;
            backgroundColor = other.backgroundColor;
            targetTexture = other.targetTexture;
            useOcclusionCulling = other.useOcclusionCulling;
            hdr = other.hdr;
            mRect = other.mRect;
            mAspect = other.mAspect;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
            gameObject.layer = other.gameObject.layer;
        }

        /// <summary>
        /// Draws nothing, as RenderWithShader below also does, unlike Unity's, which render the
        /// camera's view.
        /// </summary>
        public void Render()
        {
        }

        public void RenderWithShader(Shader shader, string replacementTag)
        {
        }
    }
}
