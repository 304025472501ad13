/*
 * Math helpers for placing and moving objects along paths: a score-to-coin lookup, factorial and
 * binomial coefficients, point distance and angle, and builders that turn control points into
 * sampled paths. Straight lines and Bezier curves are sampled so consecutive points lie about a
 * fixed distance apart. The Bezier builders use Combination and Factorial for the Bernstein
 * weights and CalcDistance for the spacing. Circle builders place evenly spaced points, and one
 * variant also stores a heading in z. Results come back as a Trace, as an array, or by filling a
 * list the caller passes in, which is cleared first.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Jalnetix
{
    public class MathfAide
    {
        /// <summary>
        /// Score thresholds in ascending order, paired by index with kCoinCount. Both arrays must
        /// keep the same length.
        /// </summary>
        private static int[] kCoinCountEnum = new int[5] { 0, 100, 1000, 10000, 100000 };
        /// <summary>
        /// kCoinCount[i] is the coin count for a score at or above kCoinCountEnum[i]; its last
        /// entry is also the base for the open-ended top band.
        /// </summary>
        private static int[] kCoinCount = new int[5] { 2, 3, 4, 5, 6 };

        /// <summary>
        /// 计算金币数
        /// </summary>
        public static int CoinCount(int score)
        {
            int count = 0;
            // Scans thresholds from highest to lowest and returns on the first one the score
            // reaches, so the highest band wins. A score below 0 matches none and returns 0.
            // Examples: 500 gives 3, and 100000 gives 6.
            for (int i = kCoinCountEnum.Length - 1; i >= 0; i--)
            {
                if (score >= kCoinCountEnum[i])
                {
                    if (i == kCoinCountEnum.Length - 1)
                    {
                        // The top band adds one coin per full 10000 above 100000, using integer
                        // division, and the next line caps the result at 20: 150000 gives 6 + 5 =
                        // 11, while 250000 gives 21 and is capped to 20.
                        count = kCoinCount[i] + (score - kCoinCountEnum[i]) / 10000;
                        count = Mathf.Min(count, 20);
                    }
                    else
                    {
                        count = kCoinCount[i];
                    }
                    return count;
                }
            }
            return count;
        }


        /// <summary>
        /// Multiplies number, number - 1, and so on down to 1; a number of 0 or less skips the loop
        /// and returns 1. The product is an int, so only inputs up to 12 give an exact factorial.
        /// </summary>
        public static int Factorial(int number)
        {
            int result = 1;
            int factor = number;

            for (int i = 0; i < number; i++)
            {
                result *= factor;
                factor--;
            }
            return result;
        }

        /// <summary>
        /// Binomial coefficient from three factorials, used as the Bernstein weight in the Bezier
        /// builders; for example Combination(2, 1) = 2 / (1 * 1) = 2. It is exact only while count
        /// stays within Factorial's int range.
        /// </summary>
        public static int Combination(int count, int r)
        {
            return Factorial(count) / (Factorial(r) * Factorial(count - r));
        }

        public static float CalcDistance(float x1, float y1, float x2, float y2)
        {
            return Mathf.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
        }

        /// <summary>
        /// Unlike the rest, this is an instance method. It takes the direction from the second
        /// point to the first and gets its angle from +x in [0, π] by Acos. It mirrors that to (π,
        /// 2π) when the first point is below the second, then adds π/2, giving a result in [π/2,
        /// 5π/2]. Coincident points return 0. Example: (0,-1) against (0,0) gives π/2, mirrored to
        /// 3π/2, plus π/2 = 2π.
        /// </summary>
        public float CalcAngle(float x1, float y1, float x2, float y2)
        {
            float distance = CalcDistance(x1, y1, x2, y2);
            if (distance == 0)
            {
                return 0;
            }
            float cosine = (x1 - x2) / distance;
            float angle = Mathf.Acos(cosine);
            if (y1 < y2)
            {
                angle = 2 * Mathf.PI - angle;
            }
            angle += Mathf.PI / 2;
            return angle;
        }

        /// <summary>
        /// 根据两点，以及移动距离，获取路径信息
        /// </summary>
        public static Trace DetailLinear(float[] init_x, float[] init_y, int init_count, float distance)
        {
            List<Vector3> trace_vector = new List<Vector3>();
            Trace trace = new Trace();
            trace_vector.Clear();

            // The guards return an empty Trace (path null, count 0) for fewer than two points, a
            // non-positive step or coincident endpoints. Only the first and last points are used;
            // any points between them are ignored.
            if (init_count < 2)
            {
                return trace;
            }

            if (distance <= 0)
            {
                return trace;
            }
            //两点距离
            float dist = CalcDistance(init_x[init_count - 1], init_y[init_count - 1], init_x[0], init_y[0]);
            if (dist <= 0)
            {
                return trace;
            }

            // h is |dy| divided by the length, so a is the line's angle from the y axis. Sin(a)
            // gives the x share and Cos(a) the y share of each step, and the sign checks below
            // pick the direction.
            float h = Mathf.Abs(init_y[init_count - 1] - init_y[0]) / dist;
            float a = Mathf.Acos(h);
            Vector3 pos = new Vector3();
            pos.x = init_x[0];
            pos.y = init_y[0];
            trace_vector.Add(pos);
            //本次获取轨迹的总距离
            float tempTotalDis = 0;
            while (tempTotalDis < dist)
            {
                // Point k is placed k * distance from the start, using the current list size as k,
                // so rounding does not accumulate from step to step. The loop stops once a point
                // reaches or passes the end, so the last sample may overshoot.
                int count = trace_vector.Count;
                //得到下次移动间隔时的位置
                if (init_x[init_count - 1] < init_x[0])
                {
                    pos.x = init_x[0] - (Mathf.Sin(a)) * (distance * (count));
                }
                else
                {
                    pos.x = init_x[0] + (Mathf.Sin(a)) * (distance * (count));
                }
                if (init_y[init_count - 1] < init_y[0])
                {
                    pos.y = init_y[0] - (Mathf.Cos(a)) * (distance * (count));
                }
                else
                {
                    pos.y = init_y[0] + (Mathf.Cos(a)) * (distance * (count));
                }
                trace_vector.Add(pos);
                //计算本次获取的距离，如果大于总距离，则跳出循环
                tempTotalDis = CalcDistance(pos.x, pos.y, init_x[0], init_y[0]);
            }

            //保证最后一个存进去的位置为配置的最后的位置
            Vector3 vector = Vector3.zero;
            vector.x = init_x[init_count - 1];
            vector.y = init_y[init_count - 1];
            // Example: (0,0) to (0,10) with distance 3 samples y = 0, 3, 6, 9, 12; then 12 becomes
            // 10, giving count 5.
            trace_vector[trace_vector.Count - 1] = vector;

            trace.path = trace_vector.ToArray();
            trace.count = trace_vector.Count;
            return trace;
        }

        /// <summary>
        ///  直线轨迹
        /// </summary>
        public static Trace BuildLinear(float[] init_x, float[] init_y, int init_count, float speed)
        {
            List<Vector3> trace_vector = new List<Vector3>();
            trace_vector.Add(new Vector3(init_x[0], init_y[0], 0));
            trace_vector.Add(new Vector3(init_x[init_count - 1], init_y[init_count - 1], 0));
            // The path holds only the two endpoints. count is the number of whole steps at the
            // given speed plus 2: length 10 with speed 3 gives 3 + 2 = 5.
            int count = (int)(Vector3.Distance(trace_vector[0], trace_vector[1]) / speed) + 2;
            return new Trace(trace_vector.ToArray(), count);
        }

        public static Trace BuildLinear(Vector2[] points, int init_count, float speed)
        {
            Trace trace = new Trace();
            // Same result as the float-array overload, built from Vector2 points.
            trace.path = new Vector3[2] { new Vector3(points[0].x, points[0].y, 0), new Vector3(points[init_count - 1].x, points[init_count - 1].y, 0) };
            trace.count = (int)(Vector3.Distance(trace.path[0], trace.path[1]) / speed) + 2;
            return trace;
        }

        /// <summary>
        /// 构建贝塞尔曲线
        /// </summary>
        public static Trace BuildBezier(Vector2[] points, int count, float distance)
        {
            // Evaluates the Bezier curve of degree count - 1 over the first count points in
            // Bernstein form, stepping t by 0.00001 (about 100000 evaluations). A sample is kept
            // only when it is at least distance from the last kept one. The start point is added
            // up front. Because t stays below 1, the curve end is not sampled, so the last point
            // can fall short of the final control point by less than distance.
            Trace trace = new Trace();
            List<Vector3> trace_vector = new List<Vector3>();
            trace_vector.Add(new Vector3(points[0].x, points[0].y, 0));
            int i = 0;
            Vector3 old = Vector3.zero;
            float t = 0.0f;
            // From here count holds the degree; for three points the weights are (1-t)², 2t(1-t)
            // and t².
            count -= 1;
            Vector3 vct = Vector3.zero;
            float a = 0;
            while (t < 1)
            {
                vct.x = 0;
                vct.y = 0;
                for (i = 0; i <= count; i++)
                {
                    a = Mathf.Pow(t, i) * Mathf.Pow(1 - t, count - i) * Combination(count, i);
                    vct.x += points[i].x * a;
                    vct.y += points[i].y * a;
                }

                float dis = 0;
                //计算坐标点与坐标点之间的距离    
                if (trace_vector.Count > 0)
                {
                    Vector3 v = trace_vector[trace_vector.Count - 1];
                    dis = CalcDistance(v.x, v.y, vct.x, vct.y);
                }
                if (dis >= (distance) || trace_vector.Count == 0)
                {
                    trace_vector.Add(vct);
                    old.x = vct.x;
                    old.y = vct.y;
                }
                t += 0.00001f;
            }
            trace.path = trace_vector.ToArray();
            trace.count = trace_vector.Count;
            return trace;
        }

        public static Trace BuildBezierEx(Vector2[] points, int count, float distance)
        {
            // path is whatever GetTwiceBezier returns for the first three points, without spacing
            // applied. trace.count is that polyline's length divided by distance, rounded up: a
            // length of 95 with distance 10 gives 10.
            Trace trace = new Trace();
            Bezier bezier =new Bezier(points[0], points[1], points[2], 50);
            trace.path = bezier.GetTwiceBezier();
            float length = 0;
            for (int i = 0; i < trace.path.Length - 1; i++)
            {
                length += Vector3.Distance(trace.path[i], trace.path[i + 1]);
            }
            trace.count =Mathf.CeilToInt(length / distance );
            return trace;
        }

        /// <summary>
        /// 二阶贝塞尔轨迹
        /// </summary>
        /// <param name="distance">鱼与鱼之间的距离</param>
        public static void BuildBezier(float[] init_x, float[] init_y, 
            int init_count, List<Vector3> trace_vector, float distance)
        {
            // Fills the caller's list after clearing it, using the same Bernstein evaluation as
            // the Vector2 overload. Here t runs to 1 inclusive and no point is pre-added. The
            // empty list accepts the t = 0 sample, which equals the first control point because
            // Pow(0, 0) is 1.
            trace_vector.Clear();
            int i = 0;
            Vector3 vct = Vector3.zero;
            float t = 0.0f;
            int ix = init_count - 1;
            float dst = distance;
            float a = 0;
            while (t <= 1)
            {
                vct.x = 0;
                vct.y = 0;
                for (i = 0; i <= ix; i++)
                {
                    a =Mathf.Pow(t, i) *Mathf.Pow(1 - t, ix - i) * Combination(ix, i);
                    vct.x += init_x[i] * a;
                    vct.y += init_y[i] * a;
                }
                float dis = 0;
                //计算坐标点与坐标点之间的距离    
                if (trace_vector.Count > 0)
                {
                    Vector3 v = trace_vector[trace_vector.Count - 1];
                    dis = CalcDistance(v.x, v.y, vct.x, vct.y);
                }
                if (dis >= dst || trace_vector.Count == 0)
                {
                    trace_vector.Add(vct);
                }
                t = t + 0.00001f;
            }
        }

        public static void BuildBezierFast(float[] init_x, float[] init_y,
            int init_count, List<Vector3> trace_vector, float distance)
        {
            trace_vector.Clear();
            int i = 0;
            Vector3 vct = Vector3.zero;
            float t = 0.0f;
            int ix = init_count - 1;
            float dst = distance;
            float a = 0;
            while (t <= 1)
            {
                vct.x = 0;
                vct.y = 0;
                for (i = 0; i <= ix; i++)
                {
                    a = Mathf.Pow(t, i) * Mathf.Pow(1 - t, ix - i) * Combination(ix, i);
                    vct.x += init_x[i] * a;
                    vct.y += init_y[i] * a;
                }
                float dis = 0;
                //计算坐标点与坐标点之间的距离    
                if (trace_vector.Count > 0)
                {
                    Vector3 v = trace_vector[trace_vector.Count - 1];
                    dis = CalcDistance(v.x, v.y, vct.x, vct.y);
                }
                if (dis >= dst || trace_vector.Count == 0)
                {
                    trace_vector.Add(vct);
                }
                // Matches the method above except for this 0.01 step, about 101 evaluations. It is
                // cheaper, but kept points can overshoot distance by up to one step's arc, so the
                // spacing is coarser.
                t = t + 0.01f;
            }
        }

        /// <summary>
        /// 构建贝塞尔曲线
        /// </summary>
        public static void BuildBezier_2(float[] init_x, float[] init_y, int init_count, List<Vector3> trace_vector, float distance)
        {
            // Caller's-list form of the Vector2 BuildBezier. It seeds the first control point,
            // samples while t is below 1 in steps of 0.00001, and keeps points spaced at least
            // distance apart.
            trace_vector.Clear();
            Vector3 v = new Vector3(init_x[0], init_y[0], 0);
            trace_vector.Add(v);
            int i = 0;
            Vector3 old = Vector3.zero;
            float t = 0.0f;
            int ix = init_count - 1;
            float dst = distance;
            Vector3 vct = Vector3.zero;
            float a = 0;
            while (t < 1)
            {
                vct.x = 0;
                vct.y = 0;
                for (i = 0; i <= ix; i++)
                {
                    a = Mathf.Pow(t, i) * Mathf.Pow(1 - t, ix - i) * Combination(ix, i);
                    vct.x += init_x[i] * a;
                    vct.y += init_y[i] * a;
                }

                float dis = 0;
                //计算坐标点与坐标点之间的距离    
                if (trace_vector.Count > 0)
                {
                    Vector3 vv = trace_vector[trace_vector.Count - 1];
                    dis = CalcDistance(vv.x, vv.y, vct.x, vct.y);
                }
                if (dis >= dst || trace_vector.Count == 0)
                {
                    trace_vector.Add(vct);
                    old.x = vct.x;
                    old.y = vct.y;
                }
                t += 0.00001f;
            }
        }

        /// <summary>
        /// 构建圆形拍照轨迹
        /// </summary>
        public static Vector3[] BuildCircle(float center_x, float center_y, float radius, int fish_count)
        {
            // Point i sits i * 2π / fish_count radians from +x, running counter-clockwise from
            // (center_x + radius, center_y). z stays 0, and a fish_count of 0 yields an empty
            // array.
            Vector3[] pos = new Vector3[fish_count];
            float avr = Mathf.PI * 2 / fish_count;
            for (int i = 0; i < fish_count; i++)
            {
                pos[i].x = center_x + radius * Mathf.Cos(i * avr);
                pos[i].y = center_y + radius * Mathf.Sin(i * avr);
            }
            return pos;
        }

        public static Vector3[] BuildCircle(float center_x, float center_y, float radius, int fish_count, float rotate, float rotate_speed)
        {
            // Places points as the overload above does, shifted by rotate radians. z receives the
            // heading of the chord from previous to the current point, in (-π, π], using Acos with
            // the sign of dy.
            if (fish_count <= 0)
            {
                return null;
            }
            Vector3[] pos = new Vector3[fish_count];
            float avr = 2 * Mathf.PI / fish_count;
            Vector3 previous = new Vector3();
            for (int i = 0; i < fish_count; i++)
            {
                // previous is the same slot one rotate_speed earlier on the circle. The chord from
                // previous to the current point gives the direction of travel.
                previous.x = center_x + radius * Mathf.Cos(i * avr + rotate - rotate_speed);
                previous.y = center_y + radius * Mathf.Sin(i * avr + rotate - rotate_speed);
                pos[i].x = center_x + radius * Mathf.Cos(i * avr + rotate);
                pos[i].y = center_y + radius * Mathf.Sin(i * avr + rotate);

                float dist = CalcDistance(pos[i].x, pos[i].y, previous.x, previous.y);
                if (dist != 0)
                {
                    float div = (pos[i].x - previous.x) / dist;
                    if (pos[i].y - previous.y >= 0)
                    {
                        // Example: slot 0 with rotate 0 and a small positive rotate_speed sits at
                        // (center_x + radius, center_y) with previous just below it, so dx ≈ 0, dy
                        // > 0 and z ≈ π/2.
                        pos[i].z = Mathf.Acos(div);
                    }
                    else
                    {
                        pos[i].z = -Mathf.Acos(div);
                    }
                }
                else
                {
                    // A zero chord, as with a rotate_speed of 0 or a radius of 0, falls back to
                    // π/2.
                    pos[i].z = Mathf.PI / 2;
                }
            }
            return pos;
        }

        public static Vector3[] BuildCircle(Vector3 center, float radius, int count, bool clockwise)
        {
            // A count of 0 returns null. z stays 0 whatever center.z is.
            if (count == 0)
            {
                return null;
            }
            Vector3[] arr = new Vector3[count];
            float avr = Mathf.PI * 2 / count;
            for (int i = 0; i < count; i++)
            {
                // Clockwise starts at the top (center.x, center.y + radius) and reaches (center.x
                // + radius, center.y) a quarter turn later, which is clockwise with y up.
                // Otherwise the circle starts at the right and runs counter-clockwise.
                if (clockwise)
                {
                    arr[i].x = center.x + radius * Mathf.Sin(i * avr);
                    arr[i].y = center.y + radius * Mathf.Cos(i * avr);
                }
                else
                {
                    arr[i].x = center.x + radius * Mathf.Cos(i * avr);
                    arr[i].y = center.y + radius * Mathf.Sin(i * avr);
                }
            }
            return arr;
        }

        public static Vector3[] BuildCircle(float x, float y, float z, float radius, int count, bool clockwise)
        {
            return BuildCircle(new Vector3(x, y, z), radius, count, clockwise);
        }

        public static Vector3[] BuildCircle(float x, float y, float z, float radius, int count, bool clockwise, bool isconnect)
        {
            Vector3[] arr = BuildCircle(new Vector3(x, y, z), radius, count, clockwise);
            // When connected, the last slot is overwritten with the first point, so the loop
            // closes with count - 1 distinct points.
            if (isconnect) arr[arr.Length - 1] = arr[0];
            return arr;
        }

        public static Vector3[] BuildFullCircle(Vector3 center, float radius, int count)
        {
            // Appends a copy of the clockwise circle's first point, so the result has count + 1
            // entries and closes without giving up a slot, unlike the isconnect overload.
            Vector3[] arr = BuildCircle(center, radius, count, true);
            Vector3[] arr2 = new Vector3[arr.Length + 1];
            arr.CopyTo(arr2, 0);
            arr2[arr2.Length - 1] = arr[0];
            return arr2;
        }

        /// <summary>
        /// Result of the path builders. path holds the points. count equals the path length for
        /// DetailLinear and the Vector2 BuildBezier, but it is a step count from speed in
        /// BuildLinear and a length-over-spacing count in BuildBezierEx.
        /// </summary>
        public class Trace
        {
            public Vector3[] path;
            public int count;
            public float angle1;
            public float angle2;

            public Trace()
            {

            }

            public Trace(Vector3[] path, int count)
            {
                this.path = path;
                this.count = count;
            }
        }
    }
}
