// Stand-in for DOTween's path plugin: the path through the waypoints (linear or Catmull-Rom), walked at even speed, and the look-at.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    public class PathOptions
    {
        internal PathType type;
        internal PathMode mode;
        internal int resolution;
        internal Vector3[] waypoints;
        internal bool lookAt;
        internal float lookAhead;
        internal Vector3 forward = Vector3.forward;

        Vector3[] points;          // start, then the waypoints
        readonly List<float> segU = new List<float>(), dist = new List<float>(); // samples: curve parameter (segment + fraction), distance along
        float total;

        // The path starts where the target is when the tween starts; a first waypoint already there adds
        // no segment (as a zero-length Catmull-Rom segment it would loop back before the path).
        internal void Build(Vector3 start)
        {
            int skip = waypoints != null && waypoints.Length > 0 && waypoints[0] == start ? 1 : 0;
            points = new Vector3[(waypoints?.Length ?? 0) + 1 - skip];
            points[0] = start;
            if (waypoints != null) Array.Copy(waypoints, skip, points, 1, waypoints.Length - skip);
            int steps = type == PathType.Linear ? 1 : Math.Max(1, resolution);
            segU.Clear(); dist.Clear();
            segU.Add(0); dist.Add(0);
            total = 0;
            Vector3 prev = start;
            for (int s = 0; s < points.Length - 1; s++)
                for (int k = 1; k <= steps; k++)
                {
                    float u = s + (float)k / steps;
                    Vector3 p = Point(u);
                    total += (p - prev).magnitude;
                    prev = p;
                    segU.Add(u); dist.Add(total);
                }
        }

        // The point at fraction pct of the path's length; past either end it goes on straight.
        internal Vector3 At(float pct)
        {
            if (points.Length < 2 || total <= 0) return points[points.Length - 1];
            float d = pct * total;
            int i = dist.BinarySearch(d);
            if (i < 0) i = ~i;
            i = Math.Clamp(i, 1, dist.Count - 1);
            float span = dist[i] - dist[i - 1];
            float f = span > 0 ? (d - dist[i - 1]) / span : 1;
            if (f >= 0 && f <= 1) return Point(segU[i - 1] + (segU[i] - segU[i - 1]) * f);
            Vector3 a = Point(segU[i - 1]), b = Point(segU[i]);
            return a + (b - a) * f;
        }

        // Curve parameter u: segment index + fraction inside it.
        Vector3 Point(float u)
        {
            int s = Math.Min((int)u, points.Length - 2);
            float t = u - s;
            Vector3 p1 = points[s], p2 = points[s + 1];
            if (type == PathType.Linear) return p1 + (p2 - p1) * t;
            Vector3 p0 = points[Math.Max(s - 1, 0)], p3 = points[Math.Min(s + 2, points.Length - 1)];
            return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (t * t) + (3 * p1 - p0 - 3 * p2 + p3) * (t * t * t));
        }

        // The rotation that turns `forward` toward the way ahead of pct, or null when there is no way to face.
        internal Quaternion? Look(float pct)
        {
            if (!lookAt || mode == PathMode.Ignore) return null;
            Vector3 dir = At(pct + Math.Max(lookAhead, 0.0001f)) - At(pct);
            if (dir.sqrMagnitude < 1e-12f) return null;
            Vector3 from = forward.normalized, to = dir.normalized;
            Vector3 axis = Vector3.Cross(from, to);
            // Facing straight back: turn about the axis across forward and up (the z axis for a sideways-facing 2D sprite).
            if (axis.sqrMagnitude < 1e-10f) axis = Vector3.Cross(from, Mathf.Abs(from.y) < 0.99f ? Vector3.up : Vector3.right);
            return Quaternion.AngleAxis(Vector3.Angle(from, to), axis);
        }
    }
}
