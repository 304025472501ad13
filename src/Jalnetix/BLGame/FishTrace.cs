using UnityEngine;
namespace Jalnetix.BLGame
{
    /// <summary>
    /// How a trace's points are walked: Linear from the first point to the last, Bezier as a curve.
    /// </summary>
    public enum TraceType {
        Linear,
        Bezier
    }

    /// <summary>
    /// One fish's path from a trace message: 5 points in the data screen, count, kind, id and type.
    /// </summary>
    public class FishTrace {
        public Vector2[] points;
        public int count;
        public int fishKind;
        public int fishID;
        public TraceType traceType;
    }
}
