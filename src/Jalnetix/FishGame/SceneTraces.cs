/*
 * Builds and caches the point paths that fish follow in five group formations, and exposes them as
 * public arrays indexed by fish slot. GetInstance creates a GameObject that carries the single
 * component, and GetInstance(height, width) also stores the design resolution that every builder
 * divides the current Screen size by. Each of BuildSceneKind1Trace to BuildSceneKind4Trace runs at
 * most once per instance, guarded by its flag, and fills its array synchronously with MathfAide
 * circle and linear-path helpers; kinds 1, 3 and 4 also keep a parallel array of trace counts.
 * BuildSceneKind5Trace instead starts a coroutine that replaces the kind 5 arrays, fills them over
 * several frames, and finishes by appending a straight exit leg to every path via GetTargetPoint.
 * Callers read the arrays by slot index, so the slot ranges each builder assigns must stay as they
 * are.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Jalnetix.FishGame
{
    //	五种场景轨迹
    public class SceneTraces : MonoBehaviour
    {
        //	保持场景唯一
        private static SceneTraces _instance;

        // 缩放基准
        public float data_height;
        /// <summary>
        /// Design resolution. Every builder scales its layout constants by Screen size divided by
        /// these, e.g. a 1920-wide screen with data_width 1280 gives a horizontal scale of 1.5.
        /// They must be non-zero before any Build call, because float division by zero makes every
        /// scale infinite.
        /// </summary>
        public float data_width;

        //	场景轨迹的构建，运行时构建一次即可
        private bool createdTrace1 = false;
        /// <summary>
        /// Each flag in this group is set at the start of its builder, so a second call returns at
        /// once. A later change to data_height, data_width or the Screen size therefore does not
        /// rebuild kinds 1 to 4 on the same instance.
        /// </summary>
        private bool createdTrace2 = false;
        private bool createdTrace3 = false;
        private bool createdTrace4 = false;
        private bool createdTrace5 = false;

        //////////////////////////////////////////////////////////////////////////
        //	场景一:	210 个轨迹
        public List<Vector3>[] scene_kind_1_trace = new List<Vector3>[210];
        /// <summary>
        /// Parallel to scene_kind_1_trace: slot j holds trace.count of the MathfAide.Trace whose
        /// path was copied into scene_kind_1_trace[j]. All 210 slots are filled (100 + 17 + 17 + 30
        /// + 30 + 15 + 1).
        /// </summary>
        public int[] scene_kind_1_trace_count = new int[210];

        //	场景二:	214 个轨迹
        public List<Vector3>[] scene_kind_2_trace = new List<Vector3>[214];
        /// <summary>
        /// Set by BuildSceneKind2Trace to the point count of a horizontal reference path that spans
        /// the same x range as the last big fish.
        /// </summary>
        public int scene_kind_2_small_fish_stop_count_ = 0;
        /// <summary>
        /// One entry per small fish (slots 0 to 199). Each entry is the index of the first point of
        /// that fish's path that has passed the system bar band. An entry whose path never passes
        /// it keeps its previous value.
        /// </summary>
        public int[] scene_kind_2_small_fish_stop_index_ = new int[200];
        /// <summary>
        /// BuildSceneKind2Trace always resets this to 0.
        /// </summary>
        public int scene_kind_2_big_fish_stop_index_ = 0;
        /// <summary>
        /// Largest value in scene_kind_2_small_fish_stop_index_ plus one, so it is at least 1 after
        /// a build.
        /// </summary>
        public int scene_kind_2_big_fish_stop_count_ = 0;

        //	场景三:	242 个轨迹
        public List<Vector3>[] scene_kind_3_trace = new List<Vector3>[242];
        /// <summary>
        /// Parallel trace counts for scene 3. Its 242 slots are two mirrored formations of 50 + 40
        /// + 30 + 1 fish each.
        /// </summary>
        public int[] scene_kind_3_trace_count = new int[242];

        //	场景四:	64  个轨迹
        public List<Vector3>[] scene_kind_4_trace = new List<Vector3>[64];
        /// <summary>
        /// Parallel trace counts for scene 4. The 64 slots are eight diagonal groups of 8 fish,
        /// filled in group order.
        /// </summary>
        public int[] scene_kind_4_trace_count = new int[64];

        //	场景五:	236 个轨迹
        public List<Vector3>[] scene_kind_5_trace = new List<Vector3>[236];
        /// <summary>
        /// Copies of angle9 and angle10 from the kind 5 builder: the total rotation of the two
        /// single-fish paths at the two circle centres.
        /// </summary>
        public float scene_kind_5_angle_1 = 0;
        public float scene_kind_5_angle_2 = 0;
        /// <summary>
        /// Null until the kind 5 coroutine starts. The coroutine then allocates 10 entries, one per
        /// layer angle divided by the rotation step; for example 12.566371 / 0.02617994 is about
        /// 480.
        /// </summary>
        public float[] scene_kind_5_rotate_count;

        //	保持场景单例化
        public static SceneTraces GetInstance()
        {
            // UnityEngine.Object overloads ==, so an instance whose GameObject was destroyed also
            // compares equal to null, and a fresh one is created.
            if (null == _instance)
            {
                // The component lives on a new GameObject named "SceneTraces". Every Build method
                // and coroutine runs on that object.
                GameObject container = new GameObject("SceneTraces");
                _instance = container.AddComponent<SceneTraces>();
            }
            return _instance;
        }

        /// <summary>
        /// Note the parameter order: height first, then width. The values overwrite the design
        /// resolution even when the instance already exists.
        /// </summary>
        public static SceneTraces GetInstance(float height, float width)
        {
            // Creates the instance if needed, so _instance is non-null on the next lines.
            GetInstance();

            _instance.data_height = height;
            _instance.data_width = width;
            return _instance;
        }

        //	场景 1 轨迹
        public void BuildSceneKind1Trace()
        {
            if (createdTrace1)
            {
                return;
            }

            // The flag is set before any building, so a repeat call during or after the build
            // returns without touching the arrays.
            createdTrace1 = true;
            //  用于目 前/已构建  数
            int curr_count = 0;

            //	适配
            float kVScale = Screen.height / data_height;
            // Radius of the main ring: half of the screen height minus 240 scaled units. For
            // example, a 1280x720 screen with a 1280x720 design size gives kVScale 1 and kRadius
            // (720 - 240) / 2 = 240.
            float kRadius = (Screen.height - 240f * kVScale) / 2f;
            // All fish in scene 1 share this speed. With equal design and screen width it is 1.5.
            float kSpeed = 1.5f * Screen.width / data_width;

            //	中央 圈
            Vector3[] fish_pos = new Vector3[100];
            Vector3 center;
            // The ring centre is one radius beyond the right edge, so the ring's leftmost fish
            // starts exactly at x = Screen.width. In the 1280x720 example the centre is (1520,
            // 360).
            center.x = Screen.width + kRadius;
            center.y = kRadius + 120f * kVScale;
            // 100 evenly spread start points on the main ring. They fill slots 0 to 99.
            fish_pos = MathfAide.BuildCircle(center.x, center.y, kRadius, 100);
            float[] temp_x = new float[2];
            float[] temp_y = new float[2];
            // Each fish gets a two-point path from its ring position straight left to x =
            // -2·kRadius at its own y. Because every fish shares that end x and kSpeed, the
            // formation keeps its shape while it slides across.
            for (int j = 0; j < 100; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                // The end x lies one ring diameter past the left edge (-480 in the example), so
                // even the ring's rightmost fish, which starts at Screen.width + 2·kRadius, fully
                // leaves the screen.
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                // The path is copied into a new list owned by this array, and its count is stored
                // at the same slot of the parallel array.
                scene_kind_1_trace[j] = new List<Vector3>(trace.path);
                scene_kind_1_trace_count[j] = trace.count;
            }
            // curr_count is the next free slot. Every later block writes at curr_count + j and
            // then advances it by its fish count.
            curr_count += 100;

            //	船队 四个圈
            float kAngle1 = Mathf.PI * 0.25f;
            float kAngle2 = 3 * Mathf.PI * 0.25f;
            // The four small circles sit kOffset = kRadius/2 from the main centre at angles ±45°
            // and ±135°, each with a third of the main radius. In the example, offsets[0] is (1520
            // - 84.9, 360 - 84.9) with radius 80.
            float kOffset = kRadius / 2f;
            float kRadiusSmall = kRadius / 3f;
            Vector3[] offsets = new Vector3[4];
            offsets[0].x = center.x + kOffset * Mathf.Cos(-kAngle2);
            offsets[0].y = center.y + kOffset * Mathf.Sin(-kAngle2);
            offsets[1].x = center.x + kOffset * Mathf.Cos(-kAngle1);
            offsets[1].y = center.y + kOffset * Mathf.Sin(-kAngle1);
            offsets[2].x = center.x + kOffset * Mathf.Cos(kAngle2);
            offsets[2].y = center.y + kOffset * Mathf.Sin(kAngle2);
            offsets[3].x = center.x + kOffset * Mathf.Cos(kAngle1);
            offsets[3].y = center.y + kOffset * Mathf.Sin(kAngle1);

            // The four small circles hold 17, 17, 30 and 30 fish in slots 100–116, 117–133,
            // 134–163 and 164–193. Each fish leaves horizontally like the main ring.
            fish_pos = MathfAide.BuildCircle(offsets[0].x, offsets[0].y, kRadiusSmall, 17);
            for (int j = 0; j < 17; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_1_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_1_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 17;

            fish_pos = MathfAide.BuildCircle(offsets[1].x, offsets[1].y, kRadiusSmall, 17);
            for (int j = 0; j < 17; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_1_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_1_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 17;

            fish_pos = MathfAide.BuildCircle(offsets[2].x, offsets[2].y, kRadiusSmall, 30);
            for (int j = 0; j < 30; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_1_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_1_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 30;

            fish_pos = MathfAide.BuildCircle(offsets[3].x, offsets[3].y, kRadiusSmall, 30);
            for (int j = 0; j < 30; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_1_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_1_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 30;
            //////////////////////////////////////////////////////////////////////////
            //	三层圈
            kRadiusSmall = kOffset / 2f;
            // Innermost ring: radius kOffset/2, which is a quarter of the main radius (60 in the
            // example), with 15 fish in slots 194–208.
            fish_pos = MathfAide.BuildCircle(center.x, center.y, kRadiusSmall, 15);
            for (int j = 0; j < 15; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_1_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_1_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 15;

            //	大圈中央的鱼
            temp_x[0] = center.x;
            temp_y[0] = center.y;
            temp_x[1] = -2 * kRadius;
            temp_y[1] = temp_y[0];
            // The single fish at the exact ring centre takes the last slot, 209, so curr_count
            // ends at 210, the array length.
            MathfAide.Trace central_fish_trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
            scene_kind_1_trace[curr_count] = new List<Vector3>(central_fish_trace.path);
            scene_kind_1_trace_count[curr_count] = central_fish_trace.count;
            curr_count++;
        }

        //	场景 2 轨迹
        public void BuildSceneKind2Trace()
        {
            if (createdTrace2)
            {
                return;
            }
            // Unlike kinds 1 and 3, this builder stores no trace counts. The stop bookkeeping
            // fields are filled at the end instead.
            createdTrace2 = true;

            //	适配
            float kHScale = Screen.width / data_width;
            float kVScale = Screen.height / data_height;
            // Height of the band kept for the system bar: 180 design units, scaled vertically.
            float kSysBarHeight = 180f * kVScale;           //	系统提示区域的高度
            // Half of a 27-unit border, scaled horizontally. In a 1280 wide layout at scale 1 this
            // is 13.5.
            float kBorderWidth = 27f * kHScale / 2f;        //	边框的单边宽度
            // Horizontal step between the 100 small-fish columns inside the borders. At 1280 wide:
            // (1280 - 27) / 100 = 12.53.
            float kSmallFishDistance = (Screen.width - kBorderWidth * 2) / 100;

            //	其他条件
            float kPosOffset = 65f * kVScale;            //	初始位置距离主窗口的边沿的距离
            // Both small and big fish in scene 2 move at 3 scaled units per step.
            float kSpeed = 3f * kHScale;                 // 	主窗口被鱼穿透的速度

            //	来自左右边沿的小鱼：以直线进入主窗口，无论还有没有子弹，一定会穿过主窗口
            int currBuildCount = 0;
            float[] x1 = new float[2]; float[] y1 = new float[2];
            // The cast binds to kPosOffset before the multiply, so with kPosOffset 65 the limit is
            // 65 * 3 = 195. A scale that shrinks kPosOffset below 1 makes it 0.
            int randMax = (int)kPosOffset * 3;
            // Slots 0–99 are fish entering from below y = 0 and running past Screen.height. Slots
            // 100–199 are the mirror image. Fish i and i + 100 share a column.
            for (int i = 0; i < 200; ++i)
            {
                // Both path points share this x, so the path is vertical. Fish 0 sits at 13.5 and
                // fish 99 at 13.5 + 99·12.53 in the 1280-wide example.
                x1[0] = x1[1] = kBorderWidth + i % 100 * kSmallFishDistance;
                // Random.Range with ints excludes the upper bound, so the stagger is 0 to randMax
                // - 1 units. This makes the fish in each row start at different distances outside
                // the screen.
                int offset = UnityEngine.Random.Range(0, randMax);
                if (i < 100)
                {
                    // Upward fish start 65 units plus the stagger below y = 0 and end 65 units
                    // beyond Screen.height.
                    y1[0] = -65f - offset;
                    y1[1] = Screen.height + 65f;
                }
                else
                {
                    y1[0] = Screen.height + 65f + offset;
                    y1[1] = -65f;
                }
                // Only the path of the MathfAide trace is kept here.
                MathfAide.Trace trace = MathfAide.DetailLinear(x1, y1, 2, kSpeed);
                scene_kind_2_trace[i] = new List<Vector3>(trace.path);
            }
            currBuildCount += 200;

            //	来自上下边沿的大鱼：1、以直线进入主窗口，2、直线方向遇到子弹，3、在主窗口内转向，4、最终转出，不会穿过主窗口
            float[] offsets = new float[7] { 270f * kHScale, 226f * kHScale, 375f * kHScale, 420f * kHScale, 540f * kHScale, 454f * kHScale, 600f * kHScale };
            // spaces[i] is the running sum offsets[0] + … + offsets[i]. At scale 1 it is 270, 496,
            // 871, 1291, 1831, 2285, 2885. Starting each big fish that far outside the screen
            // spaces consecutive fish offsets[i] apart.
            float[] spaces = new float[7];
            for (int i = 0; i < 7; ++i)
            {
                spaces[i] = offsets[i];
                for (int j = 0; j < i; ++j)
                {
                    spaces[i] += offsets[j];
                }
            }
            // The two big-fish rows sit 125 scaled units above and below mid-height.
            float kOffsetY = 250f * kVScale / 2;
            // Big fish fill slots 200–213: i < 7 runs left to right on one row, i ≥ 7 runs right
            // to left on the other, both horizontal.
            for (int i = 0; i < 14; ++i)
            {
                if (i < 7)	//	底部
                {
                    // Screen.height / 2 is integer division, so an odd height loses half a unit
                    // before kOffsetY is subtracted. For 720 and scale 1 the row is at y = 235.
                    y1[0] = y1[1] = Screen.height / 2 - kOffsetY;
                    x1[0] = -spaces[i % 7];
                    // Each fish ends offsets[i] past the right edge, so it leaves the screen
                    // completely.
                    x1[1] = Screen.width + offsets[i % 7];
                    MathfAide.Trace trace = MathfAide.DetailLinear(x1, y1, 2, kSpeed);
                    scene_kind_2_trace[currBuildCount + i] = new List<Vector3>(trace.path);
                }
                else	//	顶部
                {
                    y1[0] = y1[1] = Screen.height / 2 + kOffsetY;
                    // The mirrored row starts spaces[i] to the right of the screen and ends
                    // offsets[i] left of x = 0. At 720 high this row is at y = 485.
                    x1[0] = Screen.width + spaces[i % 7];
                    x1[1] = -offsets[i % 7];
                    MathfAide.Trace trace = MathfAide.DetailLinear(x1, y1, 2, kSpeed);
                    scene_kind_2_trace[currBuildCount + i] = new List<Vector3>(trace.path);
                }
            }

            //	直接从stop_pos直线穿过的情况
            List<Vector3> temp_stop_vector = new List<Vector3>();
            x1[0] = x1[1] = 0f;
            y1[0] = -2 * kPosOffset;
            y1[1] = kSysBarHeight;
            MathfAide.Trace stop_small_trace = MathfAide.DetailLinear(x1, y1, 2, kSpeed);
            temp_stop_vector.AddRange(stop_small_trace.path);

            // Reference path at y = 0 from -spaces[6] to Screen.width + offsets[6], the same x
            // span as the last big fish. Only its point count is used, stored into
            // scene_kind_2_small_fish_stop_count_.
            List<Vector3> temp_stop_vector2 = new List<Vector3>();
            y1[0] = y1[1] = 0f;
            x1[0] = -spaces[6];
            x1[1] = Screen.width + offsets[6];
            MathfAide.Trace stop_big_trace = MathfAide.DetailLinear(x1, y1, 2, kSpeed);
            temp_stop_vector2.AddRange(stop_big_trace.path);

            // Running maximum of the stop indices found below. It stays 0 if no small fish ever
            // passes the band.
            int end_stop_point = 0;
            // Only the 200 small-fish paths are scanned, and the big-fish slots 200–213 are not
            // touched. For each path the scan stops at its first qualifying point.
            for (int i = 0; i < 200; ++i)
            {
                for (int j = 0; j < scene_kind_2_trace[i].Count; ++j)
                {
                    Vector3 pos = scene_kind_2_trace[i][j];
                    if (i < 100)
                    {
                        //	小鱼有一半穿过系统提示区域即可
                        if (pos.y >= kSysBarHeight)
                        {
                            // First point index past the band, e.g. j = 5 means the sixth point of
                            // the path is the first one beyond kSysBarHeight.
                            scene_kind_2_small_fish_stop_index_[i] = j;
                            // Together with the else branch, this keeps the larger of
                            // end_stop_point and j, i.e. a plain maximum.
                            if (end_stop_point == 0) end_stop_point = j;
                            else if (end_stop_point < j) end_stop_point = j;
                            break;
                        }
                    }
                    else
                    {
                        // Downward fish (slots 100–199) qualify at their first point below
                        // Screen.height - kSysBarHeight, the mirror of the upward test.
                        if (pos.y < Screen.height - kSysBarHeight)
                        {
                            scene_kind_2_small_fish_stop_index_[i] = j;
                            if (end_stop_point == 0) end_stop_point = j;
                            else if (end_stop_point < j) end_stop_point = j;
                            break;
                        }
                    }
                }
            }

            scene_kind_2_small_fish_stop_count_ = temp_stop_vector2.Count;
            scene_kind_2_big_fish_stop_index_ = 0;
            // One past the latest stop index of any small fish, so it counts points 0 through
            // end_stop_point.
            scene_kind_2_big_fish_stop_count_ = end_stop_point + 1;
        }

        //	场景 3 轨迹
        public void BuildSceneKind3Trace()
        {
            if (createdTrace3)
            {
                return;
            }
            // The flag is set before building, so repeat calls return without changing the arrays.
            createdTrace3 = true;

            //  用于目前/已构建数
            int curr_count = 0;

            //	适配
            float kVScale = Screen.height / data_height;
            float kRadius = (Screen.height - 240f * kVScale) / 2f;
            // Same scaling as scene 1: kRadius 240 and kSpeed 1.5 for a 1280x720 screen at a
            // matching design size.
            float kSpeed = 1.5f * Screen.width / data_width;

            //	中央 圈
            Vector3[] fish_pos = new Vector3[100];
            Vector3 center;
            center.x = Screen.width + kRadius;
            // As in scene 1, the first formation is centred one radius beyond the right edge, at
            // mid-band height.
            center.y = kRadius + 120f * kVScale;
            int countOne = 50;
            float kRadiusOne = kRadius;
            // Ring radii are scaled by ring count relative to the outer 50-fish ring: 40/50 and
            // 30/50 of kRadius, i.e. 192 and 144 when kRadius is 240.
            float kRadiusTwo = kRadius * 40f / countOne;
            float kRadiusThree = kRadius * 30f / countOne;

            fish_pos = MathfAide.BuildCircle(center.x, center.y, kRadiusOne, countOne);
            float[] temp_x = new float[2];
            float[] temp_y = new float[2];
            // Outer ring, slots 0–49. Each fish heads straight left to x = -2·kRadius at its own
            // height.
            for (int i = 0; i < countOne; i++)
            {
                temp_x[0] = fish_pos[i].x;
                temp_y[0] = fish_pos[i].y;
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_3_trace[i] = new List<Vector3>(trace.path);
                scene_kind_3_trace_count[i] = trace.count;
            }
            curr_count += countOne;

            //	中央第二个圈
            fish_pos = MathfAide.BuildCircle(center.x, center.y, kRadiusTwo, 40);
            // Middle ring, slots 50–89.
            for (int j = 0; j < 40; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_3_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_3_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 40;

            //	中央第三个圈
            fish_pos = MathfAide.BuildCircle(center.x, center.y, kRadiusThree, 30);
            // Inner ring, slots 90–119.
            for (int j = 0; j < 30; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = -2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_3_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_3_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 30;

            //	大圈中央的鱼
            temp_x[0] = center.x;
            temp_y[0] = center.y;
            temp_x[1] = -2 * kRadius;
            temp_y[1] = temp_y[0];
            // The centre fish of the first formation takes slot 120.
            MathfAide.Trace central_fish_trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
            scene_kind_3_trace[curr_count] = new List<Vector3>(central_fish_trace.path);
            scene_kind_3_trace_count[curr_count] = central_fish_trace.count;
            curr_count++;
            //	第二个中间轨迹
            center.x = 0 - kRadius;
            // Second formation: the same three rings, centred one radius before x = 0 at the same
            // height, moving right. They take slots 121–170, 171–210 and 211–240.
            fish_pos = MathfAide.BuildCircle(center.x, center.y, kRadius, countOne);
            for (int i = 0; i < countOne; i++)
            {
                temp_x[0] = fish_pos[i].x;
                temp_y[0] = fish_pos[i].y;
                // These fish end at Screen.width + 2·kRadius, one diameter past the right edge,
                // mirroring the first formation's exit.
                temp_x[1] = Screen.width + 2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_3_trace[curr_count + i] = new List<Vector3>(trace.path);
                scene_kind_3_trace_count[curr_count + i] = trace.count;
            }
            curr_count += countOne;

            //	中央第二个圈
            fish_pos = MathfAide.BuildCircle(center.x, center.y, kRadiusTwo, 40);
            for (int j = 0; j < 40; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = Screen.width + 2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_3_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_3_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 40;

            //	中央第三个圈
            fish_pos = MathfAide.BuildCircle(center.x, center.y, kRadiusThree, 30);
            for (int j = 0; j < 30; j++)
            {
                temp_x[0] = fish_pos[j].x;
                temp_y[0] = fish_pos[j].y;
                temp_x[1] = Screen.width + 2 * kRadius;
                temp_y[1] = temp_y[0];
                MathfAide.Trace trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
                scene_kind_3_trace[curr_count + j] = new List<Vector3>(trace.path);
                scene_kind_3_trace_count[curr_count + j] = trace.count;
            }
            curr_count += 30;

            //	大圈中央的鱼
            temp_x[0] = center.x;
            temp_y[0] = center.y;
            temp_x[1] = Screen.width + 2 * kRadius;
            temp_y[1] = temp_y[0];
            MathfAide.Trace central_fish_1_trace = MathfAide.BuildLinear(temp_x, temp_y, 2, kSpeed);
            scene_kind_3_trace[curr_count] = new List<Vector3>(central_fish_1_trace.path);
            scene_kind_3_trace_count[curr_count] = central_fish_1_trace.count;
            // The second centre fish takes slot 241, so curr_count ends at 242, the array length.
            curr_count++;
        }

        //	场景 4 轨迹
        public void BuildSceneKind4Trace()
        {
            if (createdTrace4)
            {
                return;
            }
            // The flag is set before building, so repeat calls return without changing the arrays.
            createdTrace4 = true;

            //	适配
            float kHScale = Screen.width / data_width;
            float kVScale = Screen.height / data_height;

            //	其他条件
            float kSpeed = 3f * kHScale;             //	鱼速度
            // Gap between consecutive fish along a diagonal: 512 scaled units.
            float kDistance = 512 * kHScale;         // 针 间隔
            // Each diagonal is inset by half of this from a screen edge, and its shared end point
            // is pushed a full kOffset past the far edge.
            float kOffset = 304 * kVScale;          // 偏移

            // Next free slot. It advances by 8 after each of the eight groups, reaching 64.
            int numOffset = 0;
            float[] x1 = new float[2];
            float[] y1 = new float[2];
            //	自左下到右上
            Vector3 startPoint = new Vector3(0, Screen.height - kOffset / 2);
            // First group: start at (0, H - kOffset/2), end at (W - kOffset/2, 0). For 1280x720 at
            // scale 1 these are (0, 568) and (1128, 0).
            Vector3 endPoint = new Vector3(Screen.width - kOffset / 2, 0);
            // Acos of dx over the length gives an angle in [0, π]. Here dx > 0, so cos and sin are
            // both positive and (cos, −sin) points from startPoint toward endPoint; in the example
            // (0.893, −0.450).
            float angle = Mathf.Acos((endPoint.x - startPoint.x) / MathfAide.CalcDistance(endPoint.x, endPoint.y, startPoint.x, startPoint.y));
            float totalDistance = kDistance * 4;
            // Adding half a gap makes the nearest start land half a kDistance outside startPoint,
            // not on it.
            float projDistance = totalDistance + kDistance / 2;
            Vector3 prevOutPoint = new Vector3();
            // prevOutPoint lies projDistance (2304 in the example) behind startPoint, on the
            // extension of the diagonal away from endPoint.
            prevOutPoint.x = -projDistance * Mathf.Cos(angle);
            prevOutPoint.y = startPoint.y + projDistance * Mathf.Sin(angle);
            // All eight fish of the group share this end point: endPoint shifted kDistance along x
            // and kOffset beyond the edge. For the example it is (1640, -304).
            x1[1] = endPoint.x + kDistance;
            y1[1] = endPoint.y - kOffset;

            // totalDistance runs 4, 3, 2, 1, 0, −1, −2, −3 times kDistance over the eight fish.
            for (int i = 0; i < 8; ++i)
            {
                // Either branch puts the start at prevOutPoint + totalDistance·(cos angle, −sin
                // angle). The starts are therefore 0.5, 1.5, … 7.5 kDistance behind startPoint,
                // i.e. 256 to 3840 units in the example.
                if (totalDistance < 0f)
                {
                    x1[0] = prevOutPoint.x + totalDistance * Mathf.Cos(angle);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(angle);
                }
                else
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(angle + Mathf.PI);
                    y1[0] = prevOutPoint.y + totalDistance * Mathf.Sin(angle + Mathf.PI);
                }
                // Each fish gets a two-point path from its start to the shared end. Its path and
                // count fill the slot for this group.
                MathfAide.Trace trace = MathfAide.BuildLinear(x1, y1, 2, kSpeed);
                scene_kind_4_trace[i] = new List<Vector3>(trace.path);
                scene_kind_4_trace_count[i] = trace.count;
                totalDistance -= kDistance;
            }
            numOffset += 8;

            //	右下到左上
            startPoint.x = kOffset / 2;
            // Second group, slots 8–15: the same diagonal shape shifted to start at (kOffset/2, H)
            // and end at (W, kOffset/2).
            startPoint.y = Screen.height;
            endPoint.x = Screen.width;
            endPoint.y = kOffset / 2;
            angle = Mathf.Acos((endPoint.x - startPoint.x) / MathfAide.CalcDistance(endPoint.x, endPoint.y, startPoint.x, startPoint.y));
            totalDistance = kDistance * 4;
            projDistance = totalDistance + kDistance / 2;
            // The loop below uses the same formulas as the first group, so these starts also sit
            // 0.5 to 7.5 kDistance behind startPoint.
            prevOutPoint.x = startPoint.x - projDistance * Mathf.Cos(angle);
            prevOutPoint.y = startPoint.y + projDistance * Mathf.Sin(angle);
            x1[1] = endPoint.x + kDistance;
            y1[1] = endPoint.y - kOffset;

            for (int i = 0; i < 8; ++i)
            {
                if (totalDistance < 0f)
                {
                    x1[0] = prevOutPoint.x + totalDistance * Mathf.Cos(angle);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(angle);
                }
                else
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(angle + Mathf.PI);
                    y1[0] = prevOutPoint.y + totalDistance * Mathf.Sin(angle + Mathf.PI);
                }
                MathfAide.Trace trace = MathfAide.BuildLinear(x1, y1, 2, kSpeed);
                scene_kind_4_trace[numOffset + i] = new List<Vector3>(trace.path);
                scene_kind_4_trace_count[numOffset + i] = trace.count;
                totalDistance -= kDistance;
            }
            numOffset += 8;

            //	右下到左上
            startPoint.x = Screen.width - kOffset / 2;
            // Third group, slots 16–23, runs toward x = 0. The angle is taken from start.x −
            // end.x, so cos is positive and signs flip relative to the first group.
            startPoint.y = Screen.height;
            endPoint.x = 0;
            endPoint.y = kOffset / 2;
            angle = Mathf.Acos((startPoint.x - endPoint.x) / MathfAide.CalcDistance(endPoint.x, endPoint.y, startPoint.x, startPoint.y));
            totalDistance = kDistance * 4;
            projDistance = totalDistance + kDistance / 2;
            // prevOutPoint is placed on the far side of startPoint from endPoint along this
            // reversed diagonal.
            prevOutPoint.x = startPoint.x + projDistance * Mathf.Cos(angle);
            prevOutPoint.y = startPoint.y + projDistance * Mathf.Sin(angle);
            // The shared end point is moved kDistance further left and kOffset beyond the edge.
            x1[1] = endPoint.x - kDistance;
            y1[1] = endPoint.y - kOffset;

            for (int i = 0; i < 8; ++i)
            {
                if (totalDistance < 0f)
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(angle + Mathf.PI);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(angle + Mathf.PI);
                }
                else
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(angle);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(angle);
                }
                MathfAide.Trace trace = MathfAide.BuildLinear(x1, y1, 2, kSpeed);
                scene_kind_4_trace[numOffset + i] = new List<Vector3>(trace.path);
                scene_kind_4_trace_count[numOffset + i] = trace.count;
                totalDistance -= kDistance;
            }
            numOffset += 8;



            //	左下到右上：右边厂
            startPoint.x = Screen.width;
            // Fourth group, slots 24–31: start (W, H − kOffset/2), end (kOffset/2, 0). The offset
            // handling matches the third group.
            startPoint.y = Screen.height - kOffset / 2;
            endPoint.x = kOffset / 2;
            endPoint.y = 0;
            angle = Mathf.Acos((startPoint.x - endPoint.x) / MathfAide.CalcDistance(endPoint.x, endPoint.y, startPoint.x, startPoint.y));
            totalDistance = kDistance * 4;
            projDistance = totalDistance + kDistance / 2;
            prevOutPoint.x = startPoint.x + projDistance * Mathf.Cos(angle);
            prevOutPoint.y = startPoint.y + projDistance * Mathf.Sin(angle);
            x1[1] = endPoint.x - kDistance;
            y1[1] = endPoint.y - kOffset;

            for (int i = 0; i < 8; ++i)
            {
                if (totalDistance < 0f)
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(angle + Mathf.PI);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(angle + Mathf.PI);
                }
                else
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(angle);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(angle);
                }
                MathfAide.Trace trace = MathfAide.BuildLinear(x1, y1, 2, kSpeed);
                scene_kind_4_trace[numOffset + i] = new List<Vector3>(trace.path);
                scene_kind_4_trace_count[numOffset + i] = trace.count;
                totalDistance -= kDistance;
            }
            numOffset += 8;

            //	左上到右下：右边厂
            startPoint.x = Screen.width;
            // Fifth group, slots 32–39: start (W, kOffset/2), end (kOffset/2, H). The y terms use
            // −angle and the end point is pushed kOffset past the far edge in +y.
            startPoint.y = kOffset / 2;
            endPoint.x = kOffset / 2;
            endPoint.y = Screen.height;
            angle = Mathf.Acos((startPoint.x - endPoint.x) / MathfAide.CalcDistance(endPoint.x, endPoint.y, startPoint.x, startPoint.y));
            totalDistance = kDistance * 4;
            projDistance = totalDistance + kDistance / 2;
            prevOutPoint.x = startPoint.x + projDistance * Mathf.Cos(angle);
            prevOutPoint.y = startPoint.y - projDistance * Mathf.Sin(angle);
            x1[1] = endPoint.x - kDistance;
            y1[1] = endPoint.y + kOffset;

            for (int i = 0; i < 8; ++i)
            {
                if (totalDistance < 0f)
                {
                    // Both branches use the negated angle, so the vertical component of the step
                    // is reversed compared with the groups above.
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(-angle - Mathf.PI);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(-angle - Mathf.PI);
                }
                else
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(-angle);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(-angle);
                }
                MathfAide.Trace trace = MathfAide.BuildLinear(x1, y1, 2, kSpeed);
                scene_kind_4_trace[numOffset + i] = new List<Vector3>(trace.path);
                scene_kind_4_trace_count[numOffset + i] = trace.count;
                totalDistance -= kDistance;
            }
            numOffset += 8;

            //	右上到左下：右边厂
            startPoint.x = Screen.width - kOffset / 2;
            // Sixth group, slots 40–47: start (W − kOffset/2, 0), end (0, H − kOffset/2). It uses
            // the same formulas as the fifth group.
            startPoint.y = 0;
            endPoint.x = 0;
            endPoint.y = Screen.height - kOffset / 2;
            angle = Mathf.Acos((startPoint.x - endPoint.x) / MathfAide.CalcDistance(endPoint.x, endPoint.y, startPoint.x, startPoint.y));
            totalDistance = kDistance * 4;
            projDistance = totalDistance + kDistance / 2;
            prevOutPoint.x = startPoint.x + projDistance * Mathf.Cos(angle);
            prevOutPoint.y = startPoint.y - projDistance * Mathf.Sin(angle);
            x1[1] = endPoint.x - kDistance;
            y1[1] = endPoint.y + kOffset;

            for (int i = 0; i < 8; ++i)
            {
                if (totalDistance < 0f)
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(-angle - Mathf.PI);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(-angle - Mathf.PI);
                }
                else
                {
                    x1[0] = prevOutPoint.x - totalDistance * Mathf.Cos(-angle);
                    y1[0] = prevOutPoint.y - totalDistance * Mathf.Sin(-angle);
                }
                MathfAide.Trace trace = MathfAide.BuildLinear(x1, y1, 2, kSpeed);
                scene_kind_4_trace[numOffset + i] = new List<Vector3>(trace.path);
                scene_kind_4_trace_count[numOffset + i] = trace.count;
                totalDistance -= kDistance;
            }
            numOffset += 8;

            //	左上到右下：右边厂
            startPoint.x = kOffset / 2;
            // Seventh group, slots 48–55: start (kOffset/2, 0), end (W, H − kOffset/2).
            // prevOutPoint steps back along (cos, sin) and the starts step forward from it.
            startPoint.y = 0;
            endPoint.x = Screen.width;
            endPoint.y = Screen.height - kOffset / 2;
            angle = Mathf.Acos((endPoint.x - startPoint.x) / MathfAide.CalcDistance(endPoint.x, endPoint.y, startPoint.x, startPoint.y));
            totalDistance = kDistance * 4;
            projDistance = totalDistance + kDistance / 2;
            prevOutPoint.x = startPoint.x - projDistance * Mathf.Cos(angle);
            prevOutPoint.y = startPoint.y - projDistance * Mathf.Sin(angle);
            x1[1] = endPoint.x + kDistance;
            y1[1] = endPoint.y + kOffset;

            for (int i = 0; i < 8; ++i)
            {
                if (totalDistance < 0f)
                {
                    x1[0] = prevOutPoint.x + totalDistance * Mathf.Cos(angle + Mathf.PI);
                    y1[0] = prevOutPoint.y + totalDistance * Mathf.Sin(angle + Mathf.PI);
                }
                else
                {
                    x1[0] = prevOutPoint.x + totalDistance * Mathf.Cos(angle);
                    y1[0] = prevOutPoint.y + totalDistance * Mathf.Sin(angle);
                }
                MathfAide.Trace trace = MathfAide.BuildLinear(x1, y1, 2, kSpeed);
                scene_kind_4_trace[numOffset + i] = new List<Vector3>(trace.path);
                scene_kind_4_trace_count[numOffset + i] = trace.count;
                totalDistance -= kDistance;
            }
            numOffset += 8;

            //	下左到上右
            startPoint.x = 0;
            // Eighth group, slots 56–63: start (0, kOffset/2), end (W − kOffset/2, H). It uses the
            // same formulas as the seventh group.
            startPoint.y = kOffset / 2;
            endPoint.x = Screen.width - kOffset / 2;
            endPoint.y = Screen.height;
            angle = Mathf.Acos((endPoint.x - startPoint.x) / MathfAide.CalcDistance(endPoint.x, endPoint.y, startPoint.x, startPoint.y));
            totalDistance = kDistance * 4;
            projDistance = totalDistance + kDistance / 2;
            prevOutPoint.x = startPoint.x - projDistance * Mathf.Cos(angle);
            prevOutPoint.y = startPoint.y - projDistance * Mathf.Sin(angle);
            x1[1] = endPoint.x + kDistance;
            y1[1] = endPoint.y + kOffset;

            for (int i = 0; i < 8; ++i)
            {
                if (totalDistance < 0f)
                {
                    x1[0] = prevOutPoint.x + totalDistance * Mathf.Cos(angle + Mathf.PI);
                    y1[0] = prevOutPoint.y + totalDistance * Mathf.Sin(angle + Mathf.PI);
                }
                else
                {
                    x1[0] = prevOutPoint.x + totalDistance * Mathf.Cos(angle);
                    y1[0] = prevOutPoint.y + totalDistance * Mathf.Sin(angle);
                }
                MathfAide.Trace trace = MathfAide.BuildLinear(x1, y1, 2, kSpeed);
                scene_kind_4_trace[numOffset + i] = new List<Vector3>(trace.path);
                scene_kind_4_trace_count[numOffset + i] = trace.count;
                totalDistance -= kDistance;
            }
            // numOffset ends at 64, the array length.
            numOffset += 8;
        }

        //	场景5
        public void BuildSceneKind5Trace()
        {
            // Returns at once. The paths appear over the next several frames, and callers reading
            // scene_kind_5_trace before the coroutine ends can find null slots or lists without
            // their exit leg.
            StartCoroutine(BuildSceneTrace5());
        }

        /// <summary>
        /// Has no build-once flag: every run replaces the kind 5 arrays and fills them from
        /// scratch.
        /// </summary>
        private IEnumerator BuildSceneTrace5()
        {
            // A fresh array, so any list held from an earlier build is no longer reachable through
            // this field.
            scene_kind_5_trace = new List<Vector3>[236];
            scene_kind_5_rotate_count = new float[10];

            //  用于目前/已构建数
            int fish_count = 0;

            //	适配
            float kVScale = Screen.height / data_height;
            // Outer ring radius: half the height minus 200 scaled units. For 1280x720 at scale 1
            // this is 260.
            float kRadius = (Screen.height - 200f * kVScale) / 2f;
            // Rotation added per sampled point. Each layer's point count is about its angle
            // divided by this, plus one.
            float kRotateSpeed = 0.02617994f;   //	转速
            // Speed of the final straight exit leg only; the ring part is spaced by rotation
            // steps.
            float kSpeed = 5f * Screen.width / data_width;

            //	中央 大圈
            Vector3[] fish_pos = new Vector3[100];
            Vector3[] center = new Vector3[2];
            // The two ring centres sit at a quarter and three quarters of the width, both at
            // mid-band height: (320, 360) and (960, 360) in the example.
            center[0].x = Screen.width / 4f;
            center[0].y = kRadius + 100f * kVScale;
            center[1].x = Screen.width - Screen.width / 4f;
            center[1].y = kRadius + 100f * kVScale;
            // Total rotation for each of the ten layers. Later layers turn further before leaving.
            float angle1 = 12.566371f;
            float angle2 = 14.137168f;
            float angle3 = 15.707963f;
            float angle4 = 16.493362f;
            float angle5 = 17.278759f;
            float angle6 = 17.802359f;
            float angle7 = 18.325958f;
            float angle8 = 18.849556f;
            float angle9 = 19.373156f;
            float angle10 = 19.896755f;
            // Rotation step counts per layer, e.g. about 480 for angle1 and about 760 for angle10.
            scene_kind_5_rotate_count[0] = angle1 / kRotateSpeed;
            scene_kind_5_rotate_count[1] = angle2 / kRotateSpeed;
            scene_kind_5_rotate_count[2] = angle3 / kRotateSpeed;
            scene_kind_5_rotate_count[3] = angle4 / kRotateSpeed;
            scene_kind_5_rotate_count[4] = angle5 / kRotateSpeed;
            scene_kind_5_rotate_count[5] = angle6 / kRotateSpeed;
            scene_kind_5_rotate_count[6] = angle7 / kRotateSpeed;
            scene_kind_5_rotate_count[7] = angle8 / kRotateSpeed;
            scene_kind_5_rotate_count[8] = angle9 / kRotateSpeed;
            scene_kind_5_rotate_count[9] = angle10 / kRotateSpeed;
            scene_kind_5_angle_1 = angle9;
            scene_kind_5_angle_2 = angle10;

            /////////////第一层
            float rotate = 0f;
            // Samples the ring once per rotation step until rotate passes angle1. Because the sum
            // accumulates float error, the last sample can fall one step either side.
            while (rotate <= angle1)
            {
                // Each call gives the 40 ring positions for the current rotation. Appending them
                // builds 40 parallel paths that circle together.
                fish_pos = MathfAide.BuildCircle(center[0].x,
                    center[0].y,
                    kRadius,
                    40,
                    rotate,
                    kRotateSpeed);

                // Layer one fills slots 0–39. Each list is created on its first sample and then
                // grows by one point per step.
                for (int j = 0; j < 40; j++)
                {
                    if (null == scene_kind_5_trace[j])
                    {
                        scene_kind_5_trace[j] = new List<Vector3>();
                    }
                    scene_kind_5_trace[j].Add(fish_pos[j]);
                }
                rotate += kRotateSpeed;
            }
            fish_count += 40;
            // Yields after each layer so the work spreads over frames. The local fish_count keeps
            // the next free slot across the yields.
            yield return new WaitForEndOfFrame();

            rotate = 0f;
            // Layer two: the outer ring around the right centre, slots 40–79, turning up to
            // angle2.
            while (rotate <= angle2)
            {
                fish_pos = MathfAide.BuildCircle(center[1].x,
                    center[1].y,
                    kRadius,
                    40,
                    rotate,
                    kRotateSpeed);

                for (int j = 0; j < 40; j++)
                {
                    if (null == scene_kind_5_trace[fish_count + j])
                    {
                        scene_kind_5_trace[fish_count + j] = new List<Vector3>();
                    }
                    scene_kind_5_trace[fish_count + j].Add(fish_pos[j]);
                }
                rotate += kRotateSpeed;
            }
            fish_count += 40;
            yield return new WaitForEndOfFrame();
            //////////////////////////////////////////////////////////////////////////
            //	第二个圈
            float second_radius = 34.5f * kVScale;
            // Layer three: right centre, radius kRadius − 34.5 units (225.5 in the example), slots
            // 80–119.
            rotate = 0f;
            while (rotate <= angle3)
            {
                fish_pos = MathfAide.BuildCircle(center[1].x,
                    center[1].y,
                    kRadius - second_radius,
                    40,
                    rotate,
                    kRotateSpeed);

                for (int j = 0; j < 40; j++)
                {
                    if (null == scene_kind_5_trace[fish_count + j])
                    {
                        scene_kind_5_trace[fish_count + j] = new List<Vector3>();
                    }
                    scene_kind_5_trace[fish_count + j].Add(fish_pos[j]);
                }
                rotate += kRotateSpeed;
            }
            fish_count += 40;
            yield return new WaitForEndOfFrame();

            rotate = 0f;
            while (rotate <= angle4)
            {
                // Layer four: left centre, radius kRadius − 36 units, slots 120–159.
                fish_pos = MathfAide.BuildCircle(center[0].x,
                    center[0].y,
                    kRadius - 36f * kVScale,
                    40,
                    rotate,
                    kRotateSpeed);

                for (int j = 0; j < 40; j++)
                {
                    if (null == scene_kind_5_trace[fish_count + j])
                    {
                        scene_kind_5_trace[fish_count + j] = new List<Vector3>();
                    }
                    scene_kind_5_trace[fish_count + j].Add(fish_pos[j]);
                }
                rotate += kRotateSpeed;
            }
            fish_count += 40;
            yield return new WaitForEndOfFrame();

            rotate = 0f;
            while (rotate <= angle5)
            {
                // Layer five: left centre, 24 fish at kRadius − 92 units, slots 160–183.
                fish_pos = MathfAide.BuildCircle(center[0].x,
                    center[0].y,
                    kRadius - 36f * kVScale - 56f * kVScale,
                    24,
                    rotate,
                    kRotateSpeed);

                for (int j = 0; j < 24; j++)
                {
                    if (null == scene_kind_5_trace[fish_count + j])
                    {
                        scene_kind_5_trace[fish_count + j] = new List<Vector3>();
                    }
                    scene_kind_5_trace[fish_count + j].Add(fish_pos[j]);
                }
                rotate += kRotateSpeed;
            }
            fish_count += 24;
            yield return new WaitForEndOfFrame();

            rotate = 0f;
            while (rotate <= angle6)
            {
                // Layer six: right centre, 24 fish at kRadius − 93 units, slots 184–207.
                fish_pos = MathfAide.BuildCircle(center[1].x,
                    center[1].y,
                    kRadius - second_radius - 58.5f * kVScale,
                    24,
                    rotate,
                    kRotateSpeed);

                for (int j = 0; j < 24; j++)
                {
                    if (null == scene_kind_5_trace[fish_count + j])
                    {
                        scene_kind_5_trace[fish_count + j] = new List<Vector3>();
                    }
                    scene_kind_5_trace[fish_count + j].Add(fish_pos[j]);
                }
                rotate += kRotateSpeed;
            }
            fish_count += 24;
            yield return new WaitForEndOfFrame();

            ////////////第三个圈
            rotate = 0f;
            // Layer seven: right centre, 13 fish at kRadius − 158 units, slots 208–220.
            while (rotate <= angle7)
            {
                fish_pos = MathfAide.BuildCircle(center[1].x,
                    center[1].y,
                    kRadius - second_radius - 58.5f * kVScale - 65f * kVScale,
                    13,
                    rotate,
                    kRotateSpeed);

                for (int j = 0; j < 13; j++)
                {
                    if (null == scene_kind_5_trace[fish_count + j])
                    {
                        scene_kind_5_trace[fish_count + j] = new List<Vector3>();
                    }
                    scene_kind_5_trace[fish_count + j].Add(fish_pos[j]);
                }
                rotate += kRotateSpeed;
            }
            fish_count += 13;
            yield return new WaitForEndOfFrame();

            rotate = 0f;
            while (rotate <= angle8)
            {
                // Layer eight: left centre, 13 fish at kRadius − 160 units, slots 221–233.
                fish_pos = MathfAide.BuildCircle(center[0].x,
                    center[0].y,
                    kRadius - 36f * kVScale - 56f * kVScale - 68f * kVScale,
                    13,
                    rotate,
                    kRotateSpeed);

                for (int j = 0; j < 13; j++)
                {
                    if (null == scene_kind_5_trace[fish_count + j])
                    {
                        scene_kind_5_trace[fish_count + j] = new List<Vector3>();
                    }
                    scene_kind_5_trace[fish_count + j].Add(fish_pos[j]);
                }
                rotate += kRotateSpeed;
            }
            fish_count += 13;
            yield return new WaitForEndOfFrame();

            //	最小的圈，只有鱼从圈里出去的轨迹
            rotate = 0f;
            // The fish at the left centre stays in place and only turns. Each sample stores the
            // heading in z, starting at −π/2.
            while (rotate <= angle9)
            {
                fish_pos[0].x = center[0].x;
                fish_pos[0].y = center[0].y;
                // z carries an angle, not depth. GetTargetPoint later reads the z of the last
                // point as the exit direction.
                fish_pos[0].z = -Mathf.PI / 2 + rotate;

                if (null == scene_kind_5_trace[fish_count])
                {
                    scene_kind_5_trace[fish_count] = new List<Vector3>();
                }
                scene_kind_5_trace[fish_count].Add(fish_pos[0]);
                rotate += kRotateSpeed;
            }
            // Slot 234. The right-centre fish below takes slot 235, bringing the total to 236, the
            // array length.
            fish_count++;
            yield return new WaitForEndOfFrame();

            rotate = 0f;
            while (rotate <= angle10)
            {
                fish_pos[0].x = center[1].x;
                fish_pos[0].y = center[1].y;
                fish_pos[0].z = -Mathf.PI / 2 + rotate;

                if (null == scene_kind_5_trace[fish_count])
                {
                    scene_kind_5_trace[fish_count] = new List<Vector3>();
                }
                scene_kind_5_trace[fish_count].Add(fish_pos[0]);
                rotate += kRotateSpeed;
            }
            fish_count++;
            yield return new WaitForEndOfFrame();

            //	鱼开始转弯
            float[] init_x = new float[2];
            float[] init_y = new float[2];
            List<Vector3> temp_vector = new List<Vector3>();
            // Runs in one frame with no yield. It needs every slot non-null and non-empty, which
            // holds only because the layers above fill exactly 236 slots.
            for (int i = 0; i < scene_kind_5_trace.Length; i++)
            {
                // The last ring sample is where the exit leg starts, and its z gives the exit
                // heading.
                Vector3 pos = scene_kind_5_trace[i][scene_kind_5_trace[i].Count - 1];
                init_x[0] = pos.x;
                init_y[0] = pos.y;            // 	开始插入的点
                // Fills init_x[1] and init_y[1] with a point 300 units beyond the left or right
                // edge along that heading.
                GetTargetPoint(pos.x, pos.y, pos.z, ref init_x[1], ref init_y[1]);                    // 	结束点
                temp_vector = new List<Vector3>(MathfAide.DetailLinear(init_x, init_y, 2, kSpeed).path);
                // Appends the straight leg after the ring samples, so each path circles first and
                // then leaves in a line.
                CopyTolist(temp_vector, ref scene_kind_5_trace[i]);
            }
        }

        /// <summary>
        /// Wraps an angle into [0, 2π). For example −7 becomes −0.717 after the first loop and then
        /// 5.566; 7 becomes 0.717.
        /// </summary>
        private float angle_range(float angle)
        {
            // Large negative angles are lifted by whole turns until they are above −2π; exactly
            // −2π becomes 0.
            while (angle <= -Mathf.PI * 2)
            {
                angle += Mathf.PI * 2;
            }
            // One more turn moves the remaining (−2π, 0) range into (0, 2π).
            if (angle < 0)
            {
                angle += Mathf.PI * 2;
            }
            while (angle >= Mathf.PI * 2)
            {
                angle -= Mathf.PI * 2;
            }
            return angle;
        }

        /// <summary>
        /// Picks the screen side by heading: right for angles in the first and fourth quadrants,
        /// including exactly 0, and left for [π/2, 3π/2). It then extends the line by tangent to
        /// that side. Near π/2 and 3π/2 the tangent, and so the target y, grows without bound.
        /// </summary>
        private void GetTargetPoint(float src_x_pos, float src_y_pos, float angle, ref float target_x_pos, ref float target_y_pos)
        {
            angle = angle_range(angle);
            if (angle > 0 && angle < Mathf.PI / 2)
            {
                target_x_pos = Screen.width + 300;
                // Example: source (320, 360) with angle π/4 gives x = 1280 + 300 = 1580 and y =
                // 360 + (1280 − 320 + 300)·1 = 1620 on a 1280-wide screen.
                target_y_pos = src_y_pos + (Screen.width - src_x_pos + 300) * Mathf.Tan(angle);
            }
            else if (angle >= Mathf.PI / 2 && angle < Mathf.PI)
            {
                target_x_pos = -300;
                // Moving left subtracts from x, so the tangent term is negated. For 3π/4 from
                // (320, 360), tan is −1, giving y = 360 + 620 = 980. Both left-hand branches use
                // this formula.
                target_y_pos = src_y_pos - (src_x_pos + 300) * Mathf.Tan(angle);
            }
            else if (angle >= Mathf.PI && angle < Mathf.PI * 3 / 2)
            {
                target_x_pos = -300;
                target_y_pos = src_y_pos - (src_x_pos + 300) * Mathf.Tan(angle);
            }
            else
            {
                // Also covers exactly 0 and the fourth quadrant. At angle 0 the target is straight
                // right at the source's height.
                target_x_pos = Screen.width + 300;
                target_y_pos = src_y_pos + (Screen.width - src_x_pos + 300) * Mathf.Tan(angle);
            }
        }

        /// <summary>
        /// This appends every element of from onto the end of to, in order, keeping what is already
        /// in to.
        /// </summary>
        private void CopyTolist(List<Vector3> from, ref List<Vector3> to)
        {
            // from.Count is read on every pass, so from must not be the same list as to, or the
            // appends would keep the loop running. to must be non-null.
            for (int i = 0; i < from.Count; i++)
            {
                to.Add(from[i]);
            }
        }
    }
}
