/*
 * Places fish on precomputed paths and animates them with DOTween for Lua scripts. GetInstance
 * must run first, because it supplies the camera, the data screen size, the seconds per trace
 * point and the SceneTraces source that the builders read. BuildMoreFish builds a linear or Bezier
 * path for each free-swimming fish over several frames. Formation scenes need
 * BuildSceneTracePoints for a kind, then BuildSceneTrace for the same kind. Each fish's tween is
 * written back into its Lua table as "tweener", and its "hideFish" function runs when the tween
 * completes.
 */
using UnityEngine;
using System.Collections;
using Jalnetix.FishGame;
using LuaInterface;
using System.Collections.Generic;
using DG.Tweening;

namespace Jalnetix{
    public class FishTraceBulider : MonoBehaviour
    {

        /// <summary>
        /// Only Get assigns this, so every caller shares one component.
        /// </summary>
        static FishTraceBulider instance;
        
        public float data_screen_height;
        public float data_screen_width;

        /// <summary>
        /// Seconds of animation per trace point; each duration below is a point count multiplied by
        /// this.
        /// </summary>
        public float fish_trace_point_interval;

        public SceneTraces sceneTrace;

        public Camera mCamera;

        /// <summary>
        /// Creates the host object and component only on the first call; the fields stay unset
        /// until GetInstance fills them.
        /// </summary>
        public static FishTraceBulider Get(){
            if(instance == null)
            {
                GameObject obj = new GameObject("FishTraces");
                instance = obj.AddComponent<FishTraceBulider>();
            }
            return instance;
        }

        /// <summary>
        /// Reconfigures the shared instance on every call, replacing the camera and SceneTraces
        /// even if they are already set.
        /// </summary>
        public static FishTraceBulider GetInstance(float height, float width, Camera camera, float interval){
            Get();
            instance.data_screen_height = height;
            instance.data_screen_width = width;
            instance.mCamera = camera;
            instance.fish_trace_point_interval = interval;
            instance.sceneTrace = SceneTraces.GetInstance(height, width);

            return instance;
        }

        public void BuildMoreFish(LuaTable fishInfo){
            StartCoroutine(BuildMoreFishs(fishInfo));
        }

        /// <summary>
        /// Each entry needs a "trace" table (points, count, traceType) and a "fish" table (mSpeed,
        /// transform, hideFish). The yields spread the work so one fish is started per frame, with
        /// an extra frame after each Bezier build.
        /// </summary>
        IEnumerator BuildMoreFishs(LuaTable fishInfo)
        {
            LuaTable[] infos = LuaFramework.Util.ToLuaArray(fishInfo);
            LuaTable trace = null;
            LuaTable fish = null;
            for (int i = 0; i < infos.Length; ++i)
            {
                trace = (LuaTable)infos[i]["trace"];
                fish = (LuaTable)infos[i]["fish"];
                
                Vector2[] points = LuaFramework.Util.LuaTableToVector2s(trace["points"] as LuaTable);
                int count = System.Convert.ToInt32(trace["count"]);
                float speed = System.Convert.ToSingle(fish["mSpeed"]);

                MathfAide.Trace path_trace = null;
                // traceType 0 selects a straight-line path; any other value builds a Bezier path.
                if (System.Convert.ToInt32(trace["traceType"]) == 0)
                {
                    path_trace = MathfAide.BuildLinear(points, count, speed);
                }
                else
                {
                    path_trace = MathfAide.BuildBezierEx(points, count, speed);
                    yield return null;
                }
                // The duration comes from the point count of the built path, e.g. 200 points ×
                // 0.05 s = 10 s.
                float times = path_trace.count * fish_trace_point_interval;
                // ConvertPoints rewrites the array in place from data-screen coordinates to world
                // positions, and it must run before path[0] is used as the start position.
                path_trace.path = ConvertPoints(path_trace.path);

                Transform fish_transform = (Transform)fish["transform"];
                fish_transform.position = path_trace.path[0];
                fish_transform.gameObject.SetActive(true);

                LuaFunction onComplete = (LuaFunction)fish["hideFish"];
                // Catmull-Rom smoothing runs through the points with a linear ease. SetLookAt
                // turns the fish slightly ahead along the path and treats Vector3.left as its
                // facing axis.
                fish["tweener"] = new CustomTween(fish_transform.DOPath(path_trace.path, times, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(0.01f, Vector3.left).SetEase(Ease.Linear)).OnComplete(onComplete);
                yield return null;
            }
        }

        /// <summary>
        /// Kinds 0 to 4 map to the five scene builders, and any other kind does nothing. The fish
        /// list is indexed by trace index, so it must hold at least as many entries as that scene
        /// has traces.
        /// </summary>
        public void BuildSceneTrace(LuaTable sceneInfo){
            int kind = System.Convert.ToInt32(sceneInfo["kind"]);
            LuaTable[] list = LuaFramework.Util.ToLuaArray(sceneInfo["fish_list"] as LuaTable);
            Debug.LogError("Scene Kind " + kind);
            switch (kind)
            {
                case 0:
                    BuildSceneTrace_1(list);
                    break;
                case 1:
                    BuildSceneTrace_2(list);
                    break;
                case 2:
                    BuildSceneTrace_3(list);
                    break;
                case 3:
                    BuildSceneTrace_4(list);
                    break;
                case 4:
                    BuildSceneTrace_5(list);
                    break;
            }

        }

        /// <summary>
        /// Fills the SceneTraces arrays for a kind; BuildSceneTrace for the same kind reads those
        /// arrays, so this must run first.
        /// </summary>
        public void BuildSceneTracePoints(int kind){
            switch (kind)
            {
                case 0:
                    sceneTrace.BuildSceneKind1Trace();
                    break;
                case 1:
                    sceneTrace.BuildSceneKind2Trace();
                    break;
                case 2:
                    sceneTrace.BuildSceneKind3Trace();
                    break;
                case 3:
                    sceneTrace.BuildSceneKind4Trace();
                    break;
                case 4:
                    sceneTrace.BuildSceneKind5Trace();
                    break;
            }
        }

        /// <summary>
        /// Each fish starts at its trace's first point and moves straight to the last point,
        /// skipping the points between; the duration uses scene_kind_1_trace_count. An empty trace
        /// returns from the whole method, so the fish after it are not started.
        /// </summary>
        private void BuildSceneTrace_1(LuaTable[] list){
            for (int i = 0; i < sceneTrace.scene_kind_1_trace.Length; i++)
            {
                LuaTable obj = list[i];
                Vector3 startPos = ScreenPointToWorld(sceneTrace.scene_kind_1_trace[i][0]);
                startPos.z = 0;
                Transform fish_transform = (Transform)obj["transform"];
                fish_transform.position = startPos;
                fish_transform.gameObject.SetActive(true);

                if(sceneTrace.scene_kind_1_trace[i].Count <= 0){
                    return;
                }
                Vector3 end_pos = ScreenPointToWorld(sceneTrace.scene_kind_1_trace[i][sceneTrace.scene_kind_1_trace[i].Count -1]);
                end_pos.z = 0;
                Vector3[] path = {startPos, end_pos};

                LuaFunction onComplete = (LuaFunction)obj["hideFish"];
                obj["tweener"] = new CustomTween(fish_transform.DOPath(path,sceneTrace.scene_kind_1_trace_count[i] * fish_trace_point_interval, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.Linear).SetLookAt(0.01f, Vector3.left)).OnComplete(onComplete);
                

                // Raising the last fish's sorting order draws it above the others.
                if(i == sceneTrace.scene_kind_1_trace.Length - 1)
                {
                    SpriteRenderer mRender = (SpriteRenderer)obj["mRender"];
                    mRender.sortingOrder ++;
                }
            }
		}

        private void BuildSceneTrace_2(LuaTable[] list){
            for (int i = 0; i < sceneTrace.scene_kind_2_trace.Length; i++)
            {
                LuaTable obj = list[i];
                Vector3 startPos = ScreenPointToWorld(sceneTrace.scene_kind_2_trace[i][0]);
                startPos.z = 0;
                Transform fish_transform = (Transform)obj["transform"];
                fish_transform.position = startPos;
                fish_transform.gameObject.SetActive(true);

                if(sceneTrace.scene_kind_2_trace[i].Count <= 0){
                    return;
                }
                Vector3 end_pos = ScreenPointToWorld(sceneTrace.scene_kind_2_trace[i][sceneTrace.scene_kind_2_trace[i].Count -1]);
                end_pos.z = 0;
                Vector3[] path = {startPos, end_pos};

                Vector3 stopPos = Vector3.zero;
                LuaFunction onComplete = (LuaFunction)obj["hideFish"];
                // Fish whose index falls within the stop-index array take a two-leg route with a
                // pause. The rest follow one straight path after a delay of the big-fish stop
                // count.
                if (i < sceneTrace.scene_kind_2_small_fish_stop_index_.Length)
                {
                    stopPos = ScreenPointToWorld(sceneTrace.scene_kind_2_trace[i][sceneTrace.scene_kind_2_small_fish_stop_index_[i]]);
                    
                    Vector3 fishAngle = fish_transform.localEulerAngles;
                    fishAngle.y = 0;
                    // These legs use DOMove without a look-at, so the fish is set to face down (z
                    // = -90) when the start is above the end, and up (90) otherwise.
                    fishAngle.z = startPos.y > end_pos.y ? -90 : 90;
                    fish_transform.localEulerAngles = fishAngle;

                    // Example with stop index 30, 100 points, stop count 20 and 0.05 s per point:
                    // 1.5 s to the stop point, a 1 s pause, then 70 points, or 3.5 s, to the end.
                    int stop_count = sceneTrace.scene_kind_2_small_fish_stop_count_;
                    int again_count = sceneTrace.scene_kind_2_trace[i].Count - sceneTrace.scene_kind_2_small_fish_stop_index_[i];
                    Tweener tween = fish_transform.DOMove(stopPos, sceneTrace.scene_kind_2_small_fish_stop_index_[i] * fish_trace_point_interval, false).SetEase(Ease.Linear).OnComplete(()=>{
                            fish_transform.DOMove(end_pos, again_count * fish_trace_point_interval, false).SetDelay(stop_count * fish_trace_point_interval).SetEase(Ease.Linear).OnComplete(()=>{
                                    onComplete.Call();
                            });
                    });
                    // Only the first leg is stored as "tweener". The second leg is created when
                    // the first completes, and that second leg calls hideFish.
                    obj["tweener"] = new CustomTween(tween);
                }
                else
                {
                    // This path uses the trace's full point count, and the delay holds the fish at
                    // its start for the big-fish stop count.
                    obj["tweener"] = new CustomTween(fish_transform.DOPath(path,sceneTrace.scene_kind_2_trace[i].Count * fish_trace_point_interval, PathType.Linear, PathMode.Full3D, 10).SetDelay(sceneTrace.scene_kind_2_big_fish_stop_count_ * fish_trace_point_interval).SetEase(Ease.Linear).SetLookAt(0.01f, Vector3.left)).OnComplete(onComplete);
                }
                
            }
        }

        private void BuildSceneTrace_3(LuaTable[] list){
            for (int i = 0; i < sceneTrace.scene_kind_3_trace.Length; i++)
            {
                LuaTable obj = list[i];
                Vector3 startPos = ScreenPointToWorld(sceneTrace.scene_kind_3_trace[i][0]);
                startPos.z = 0;
                Transform fish_transform = (Transform)obj["transform"];
                fish_transform.position = startPos;
                fish_transform.gameObject.SetActive(true);

                if(sceneTrace.scene_kind_3_trace[i].Count <= 0){
                    return;
                }
                Vector3 end_pos = ScreenPointToWorld(sceneTrace.scene_kind_3_trace[i][sceneTrace.scene_kind_3_trace[i].Count -1]);
                end_pos.z = 0;
                Vector3[] path = {startPos, end_pos};

                LuaFunction onComplete = (LuaFunction)obj["hideFish"];
                obj["tweener"] = new CustomTween(fish_transform.DOPath(path,sceneTrace.scene_kind_3_trace_count[i] * fish_trace_point_interval, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.Linear).SetLookAt(0.01f, Vector3.left)).OnComplete(onComplete);

                // The last two fish get a higher sorting order so they draw above the rest.
                if(i == sceneTrace.scene_kind_3_trace.Length - 2 || i == sceneTrace.scene_kind_3_trace.Length - 1)
                {
                    SpriteRenderer mRender = (SpriteRenderer)obj["mRender"];
                    mRender.sortingOrder ++;
                }
            }
        }
        private void BuildSceneTrace_4(LuaTable[] list){
            for (int i = 0; i < sceneTrace.scene_kind_4_trace.Length; i++)
            {
                LuaTable obj = list[i];
                Vector3 startPos = ScreenPointToWorld(sceneTrace.scene_kind_4_trace[i][0]);
                startPos.z = 0;
                Transform fish_transform = (Transform)obj["transform"];
                fish_transform.position = startPos;
                fish_transform.gameObject.SetActive(true);

                if(sceneTrace.scene_kind_4_trace[i].Count <= 0){
                    return;
                }
                Vector3 end_pos = ScreenPointToWorld(sceneTrace.scene_kind_4_trace[i][sceneTrace.scene_kind_4_trace[i].Count -1]);
                end_pos.z = 0;
                Vector3[] path = {startPos, end_pos};

                LuaFunction onComplete = (LuaFunction)obj["hideFish"];
                // The same straight start-to-end move as the other scenes, with no change to
                // sorting order.
                obj["tweener"] = new CustomTween(fish_transform.DOPath(path,sceneTrace.scene_kind_4_trace_count[i] * fish_trace_point_interval, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.Linear).SetLookAt(0.01f, Vector3.left)).OnComplete(onComplete);
                
            }
        }
        private void BuildSceneTrace_5(LuaTable[] list){
            int type = 0;
            for (int i = 0; i < sceneTrace.scene_kind_5_trace.Length; i++)
            {
                LuaTable obj = list[i];
                Vector3 startPos = ScreenPointToWorld(sceneTrace.scene_kind_5_trace[i][0]);
                startPos.z = 0;
                Transform fish_transform = (Transform)obj["transform"];
                fish_transform.position = startPos;
                fish_transform.gameObject.SetActive(true);

                if(sceneTrace.scene_kind_5_trace[i].Count <= 0){
                    return;
                }

                // Maps the fish index to a group that selects its rotate count: 0–39 give 0, 40–79
                // give 1, up to 234 giving 8 and 235 or more giving 9. For example, index 100
                // falls in group 2.
                if(i < 40){
                    type = 0;
                }else if(i < 80){
                    type = 1;
                }else if(i < 120){
                    type = 2;
                }else if(i < 160){
                    type = 3;
                }else if(i < 184){
                    type = 4;
                }else if(i < 208){
                    type = 5;
                }else if(i < 221){
                    type = 6;
                }else if(i < 234){
                    type = 7;
                }else if(i < 235){
                    type = 8;
                }else{
                    type = 9;
                }

                // ScreenPointsToWorld overwrites the stored trace with world points, so the kind 4
                // points must be rebuilt before this scene is built again.
                Vector3[] points = ScreenPointsToWorld(sceneTrace.scene_kind_5_trace[i]);
                Vector3[] rotatePath = new Vector3[(int)sceneTrace.scene_kind_5_rotate_count[type]];
                Vector3[] movePath = new Vector3[points.Length - rotatePath.Length];
                // The first rotate-count points form the rotation phase and the rest form the move
                // phase; e.g. 50 points with a rotate count of 20 give 20 and 30. The trace must
                // be at least rotate-count points long.
                System.Array.Copy(points, 0, rotatePath, 0, rotatePath.Length);
                System.Array.Copy(points, rotatePath.Length, movePath, 0, movePath.Length);

                LuaFunction completeFunc = (LuaFunction)obj["hideFish"];

                // The second-to-last and last fish turn in place about local Z instead of walking
                // the rotation points. Multiplying by 57.2957795 (180/π) converts the scene angle
                // from radians to degrees, and that angle is added to the current rotation.
                if(i == sceneTrace.scene_kind_5_trace.Length - 2){
                    Tweener tween = fish_transform.DORotate(new Vector3(0, 0, -sceneTrace.scene_kind_5_angle_1 * 57.2957795f), rotatePath.Length * fish_trace_point_interval, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).OnComplete(
                        ()=>{
                            fish_transform.DOPath(movePath,movePath.Length * fish_trace_point_interval, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.Linear).SetLookAt(0, Vector3.left).OnComplete(()=>{
                                completeFunc.Call();
                            });
                        }
                    );
                    obj["tweener"] = new CustomTween(tween);
                    SpriteRenderer mRender = (SpriteRenderer)obj["mRender"];
                    mRender.sortingOrder ++;
                }else if(i == sceneTrace.scene_kind_5_trace.Length - 1){
                    Tweener tween = fish_transform.DORotate(new Vector3(0, 0, -sceneTrace.scene_kind_5_angle_2 * 57.2957795f), rotatePath.Length * fish_trace_point_interval, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).OnComplete(
                        ()=>{
                            fish_transform.DOPath(movePath,movePath.Length * fish_trace_point_interval, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.Linear).SetLookAt(0, Vector3.left).OnComplete(()=>{
                                completeFunc.Call();
                            });
                        }
                    );
                    obj["tweener"] = new CustomTween(tween);
                    SpriteRenderer mRender = (SpriteRenderer)obj["mRender"];
                    mRender.sortingOrder ++;
                }else{

                    // All other fish walk the rotation-phase points, then the move-phase points.
                    // Only the first tween is stored, and hideFish runs at the end of the second.
                    Tweener tween = fish_transform.DOPath(rotatePath,rotatePath.Length * fish_trace_point_interval, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.Linear).SetLookAt(0, Vector3.left).OnComplete(
                        ()=>{
                            fish_transform.DOPath(movePath,movePath.Length * fish_trace_point_interval, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.Linear).SetLookAt(0, Vector3.left).OnComplete(()=>{
                                completeFunc.Call();
                            });
                        }
                    );
                    obj["tweener"] = new CustomTween(tween);
                }
            }
        }

        /// <summary>
        /// Scales x from the data width to the screen width and flips y so that data y = 0 lands at
        /// the screen top, then converts to world space with z cleared. For example, data 1280×720
        /// on a 1920×1080 screen turns (640, 180) into (960, 810) before conversion. The input
        /// array itself is modified and returned.
        /// </summary>
        Vector3[] ConvertPoints(Vector3[] path){
            Vector3 point = Vector3.zero;
            for (int i = 0; i < path.Length; i++)
            {
                point = path[i];
                point.x *= Screen.width / data_screen_width;
                point.y = (data_screen_height - point.y) * (Screen.height / data_screen_height);
                point = mCamera.ScreenToWorldPoint(point);
                point.z = 0;
                path[i] = point;
            }
            return path;
        }

        /// <summary>
        /// Expects pixel coordinates and applies no scaling. The incoming z is passed to
        /// ScreenToWorldPoint as depth, then cleared, and world y is negated, mirroring the point
        /// about y = 0.
        /// </summary>
        Vector3 ScreenPointToWorld(Vector3 point){
            point = mCamera.ScreenToWorldPoint(point);
            point.z = 0;
            point.y = -point.y;
            return point;
        }

        /// <summary>
        /// Converts every entry in place, so the caller's list holds world points afterwards, and
        /// returns them as a new array.
        /// </summary>
        Vector3[] ScreenPointsToWorld(List<Vector3> points){
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = ScreenPointToWorld(points[i]);
            }
            return points.ToArray();
        }
    }
}
