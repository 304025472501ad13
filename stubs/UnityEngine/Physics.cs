// Stands in for Unity's colliders and rigidbodies: 2D boxes as world-axis bounds, Physics2D.OverlapAreaAll, and
// OnTriggerEnter2D/Stay2D/Exit2D from a once-per-frame overlap test of enabled 2D colliders.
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
        [field: SerializeField] public bool isTrigger { get; set; }
        [field: SerializeField] public Vector2 offset { get; set; }

        // Half size in local units.
        internal virtual Vector2 LocalExtents { get { return Vector2.zero; } }

        // The world-axis box (min, max) around the collider, turned and scaled with its transform.
        internal (Vector2 min, Vector2 max) Box()
        {
            Vector2 e = LocalExtents, min = new Vector2(float.MaxValue, float.MaxValue), max = -min;
            for (int i = 0; i < 4; i++)
            {
                Vector3 p = transform.TransformPoint(new Vector3(offset.x + (i < 2 ? -e.x : e.x), offset.y + (i % 2 == 0 ? -e.y : e.y), 0f));
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
            }
            return (min, max);
        }

        internal bool Live { get { return !m_destroyed && enabled && gameObject.activeInHierarchy; } }
    }

    public partial class BoxCollider2D : Collider2D
    {
        [field: SerializeField] public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 LocalExtents { get { return size * 0.5f; } }
    }

    public partial class Rigidbody2D : Component { }

    public static partial class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> All()
        {
            var all = new List<Collider2D>();
            foreach (GameObject go in EngineLoop.AllObjects)
                foreach (Component c in go.m_components)
                    if (c is Collider2D col && col.Live) all.Add(col);
            return all;
        }

        static bool Overlap((Vector2 min, Vector2 max) a, (Vector2 min, Vector2 max) b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }

        // Every enabled 2D collider on a layer of layerMask whose box meets the rectangle with corners A and B.
        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask = -1)
        {
            var area = (new Vector2(Mathf.Min(pointA.x, pointB.x), Mathf.Min(pointA.y, pointB.y)), new Vector2(Mathf.Max(pointA.x, pointB.x), Mathf.Max(pointA.y, pointB.y)));
            return All().FindAll(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Overlap(area, c.Box())).ToArray();
        }

        // Once per frame, before Update: a pair of overlapping colliders of which at least one is a trigger and at
        // least one has a Rigidbody2D (on it or a parent) sends OnTriggerEnter2D, then OnTriggerStay2D while they
        // overlap, then OnTriggerExit2D, to both objects.
        internal static void Step()
        {
            List<Collider2D> all = All();
            var boxes = all.ConvertAll(c => c.Box());
            var bodies = all.ConvertAll(c => c.GetComponentInParent<Rigidbody2D>() != null);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(bodies[i] || bodies[j])) continue;
                    if (Overlap(boxes[i], boxes[j])) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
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
        [field: SerializeField] public bool enabled { get; set; } = true;
    }

    public partial class BoxCollider : Collider { }

    public partial class Rigidbody : Component
    {
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
    }
}
