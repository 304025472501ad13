using UnityEngine;

namespace Jalnetix
{
    /// <summary>
    /// A quadratic Bezier curve from p0 to p2 pulled toward p1, sampled at evenly spaced curve
    /// parameters.
    /// </summary>
    public class Bezier
    {
        Vector3 p0;
        Vector3 p1;
        Vector3 p2;
        int segments;

        public Bezier(Vector3 p0, Vector3 p1, Vector3 p2, int segments)
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
            this.segments = segments;
        }

        /// <summary>
        /// segments + 1 points, the first at p0 and the last at p2: (1-t)²p0 + 2(1-t)t·p1 + t²p2
        /// for t = i / segments.
        /// </summary>
        public Vector3[] GetTwiceBezier()
        {
            Vector3[] points = new Vector3[segments + 1];
            for (int i = 0; i <= segments; i++)
            {
                float t = (float)i / segments;
                float u = 1 - t;
                points[i] = u * u * p0 + 2 * u * t * p1 + t * t * p2;
            }
            return points;
        }
    }
}
