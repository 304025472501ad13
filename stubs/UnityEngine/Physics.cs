// Stands in for Unity's 2D/3D colliders and rigidbodies: boxes as world-axis bounds, Physics2D.OverlapAreaAll,
// and OnTriggerEnter2D/Stay2D/Exit2D from a once-per-frame overlap test of enabled 2D colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial struct LayerMask
    {
        int mask;

        public int value { get { return mask; } set { mask = value; } }

        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }
    }

    public partial class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        // Half size in local units.
        internal virtual Vector2 LocalExtents { get { return Vector2.zero; } }

        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

        // The world-axis box around the collider (turned and scaled with its transform).
        public Bounds bounds
        {
            get
            {
                Vector2 e = LocalExtents;
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 4; i++)
                {
                    Vector3 p = transform.TransformPoint(new Vector3(offset.x + (i < 2 ? -e.x : e.x), offset.y + (i % 2 == 0 ? -e.y : e.y), 0f));
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
                var b = new Bounds();
                b.SetMinMax(min, max);
                return b;
            }
        }

        internal bool Live { get { return !m_destroyed && enabled && gameObject.activeInHierarchy; } }

        public bool OverlapPoint(Vector2 point)
        {
            Bounds b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public partial class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 LocalExtents { get { return size * 0.5f; } }
    }

    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public partial class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public float gravityScale { get; set; } = 1f;
        public bool simulated { get; set; } = true;
        public Vector2 velocity { get; set; }
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.eulerAngles = new Vector3(0f, 0f, value); } }
        public void MovePosition(Vector2 position) { this.position = position; }
        public void MoveRotation(float angle) { rotation = angle; }
    }

    public static partial class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> All()
        {
            var all = new List<Collider2D>();
            foreach (GameObject go in EngineLoop.AllObjects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_components)
                        if (c is Collider2D col && col.Live) all.Add(col);
            return all;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB) { return OverlapAreaAll(pointA, pointB, -1); }

        // Every enabled 2D collider on a layer of layerMask whose box meets the rectangle with corners A and B.
        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask)
        {
            var area = new Bounds();
            area.SetMinMax(new Vector3(Mathf.Min(pointA.x, pointB.x), Mathf.Min(pointA.y, pointB.y)), new Vector3(Mathf.Max(pointA.x, pointB.x), Mathf.Max(pointA.y, pointB.y)));
            return All().FindAll(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Overlap(area, c.bounds)).ToArray();
        }

        // Once per frame, before Update: a pair of overlapping colliders of which at least one is a trigger and
        // at least one has a Rigidbody2D sends OnTriggerEnter2D (then Stay2D, then Exit2D when apart) to both objects.
        internal static void Step()
        {
            List<Collider2D> all = All();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var bounds = all.ConvertAll(c => c.bounds);
            var bodies = all.ConvertAll(c => c.attachedRigidbody != null);
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(bodies[i] || bodies[j])) continue;
                    if (Overlap(bounds[i], bounds[j])) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            HashSet<(Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach (var p in now) Tell(before.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D", p);
            foreach (var p in before) if (!now.Contains(p)) Tell("OnTriggerExit2D", p);
        }

        static void Tell(string message, (Collider2D a, Collider2D b) p)
        {
            if (p.a && p.a.gameObject.activeInHierarchy) p.a.gameObject.SendMessage(message, p.b, SendMessageOptions.DontRequireReceiver);
            if (p.b && p.b.gameObject.activeInHierarchy) p.b.gameObject.SendMessage(message, p.a, SendMessageOptions.DontRequireReceiver);
        }

        internal static void Reset() { touching.Clear(); }
    }

    public partial class Collider : Component
    {
        bool on = true;

        public bool enabled { get { return on; } set { on = value; } }
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public partial class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void MovePosition(Vector3 position) { this.position = position; }
        public void MoveRotation(Quaternion rot) { rotation = rot; }
    }
}
