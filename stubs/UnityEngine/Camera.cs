// Stands in for Unity's Camera: orthographic or perspective projection between world and screen points.
using System;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        float? fixedAspect;

        [field: SerializeField] public bool orthographic { get; set; }
        [field: SerializeField] public float orthographicSize { get; set; } = 5f;
        [field: SerializeField] public float fieldOfView { get; set; } = 60f;
        [field: SerializeField] public float nearClipPlane { get; set; } = 0.3f;
        [field: SerializeField] public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        [field: SerializeField] public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
            set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }

        // The view's width over height: the pixel rect's unless set.
        public float aspect
        {
            get { return fixedAspect ?? pixelRect.width / pixelRect.height; }
            set { fixedAspect = value; }
        }

        // The first enabled camera tagged "MainCamera" in an active object.
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                    if (((Camera)o).CompareTag("MainCamera")) return (Camera)o;
                return null;
            }
        }

        // Half the view's extents at a distance z in front of the camera.
        Vector2 HalfView(float z)
        {
            float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * aspect, h);
        }

        // Screen points are pixels from the bottom-left of the screen, z the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfView(local.z);
            Rect r = pixelRect;
            return new Vector3(r.x + (local.x / half.x + 1f) * 0.5f * r.width, r.y + (local.y / half.y + 1f) * 0.5f * r.height, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfView(position.z);
            Rect r = pixelRect;
            var local = new Vector3(((position.x - r.x) / r.width * 2f - 1f) * half.x, ((position.y - r.y) / r.height * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        // True when a world box (centre, half extents) is at least partly inside the view.
        internal bool Sees(Vector3 center, Vector3 extents)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (center - transform.position);
            if (!orthographic && local.z + extents.z < nearClipPlane) return false;
            Vector2 half = HalfView(Mathf.Max(local.z, nearClipPlane));
            float e = Mathf.Max(extents.x, extents.y);
            return Mathf.Abs(local.x) <= half.x + e && Mathf.Abs(local.y) <= half.y + e;
        }
    }
}
