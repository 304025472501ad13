using System;
using System.Collections.Generic;
using System.Linq;
using Jalnetix;
using Jalnetix.FishGame;
using LuaFramework;
using UnityEngine;
using Xunit;

// J17: Lua builds fish paths through FishTraceBulider (trace tables and the five scene formations of
// SceneTraces) on MathfAide's path rules; a Lua bullet reports the fish it overlaps.
public class FishPathTests
{
    const string Fish = @"
Fish = { hidden = {}, tweeners = {} }
local builder
local function fish(tr, render, speed, kind)
  local f = { transform = tr, mRender = render, mSpeed = speed }
  f.hideFish = function() Fish.hidden[kind] = (Fish.hidden[kind] or 0) + 1 end
  return f
end
function Fish.Swim(camera, linear, curved)
  builder = Jalnetix.FishTraceBulider.GetInstance(720, 1280, camera, 0.05)
  local pts = { {x = 0, y = 360}, {x = 640, y = 0}, {x = 1280, y = 360} }
  builder:BuildMoreFish({
    { trace = { points = pts, count = 3, traceType = 0 }, fish = fish(linear, nil, 100, 'more') },
    { trace = { points = pts, count = 3, traceType = 1 }, fish = fish(curved, nil, 100, 'more') } })
end
function Fish.Points(camera, interval)
  builder = Jalnetix.FishTraceBulider.GetInstance(720, 1280, camera, interval)
  for kind = 0, 4 do builder:BuildSceneTracePoints(kind) end
end
function Fish.Scenes(sets, renders)
  for kind = 0, 4 do
    local list, trs, rs = {}, sets[kind], renders[kind]
    for i = 0, #trs - 1 do list[i + 1] = fish(trs[i], rs[i], 0, kind) end
    builder:BuildSceneTrace({ kind = kind, fish_list = list })
    for _, f in ipairs(list) do if f.tweener then Fish.tweeners[kind] = (Fish.tweeners[kind] or 0) + 1 end end
  end
end
function Fish.Hidden(kind) return Fish.hidden[kind] or 0, Fish.tweeners[kind] or 0 end
";

    static Camera Camera()
    {
        var cam = new GameObject("FishCamera").AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 360;
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    static double Hidden(object kind) { return (double)Util.CallMethod("Fish", "Hidden", kind)[0]; }

    [Fact]
    public void LuaSendsFishAlongTracesAndTheFiveFormations()
    {
        var lua = LuaTests.Lua(("Fish.lua", Fish));
        lua.DoFile("Fish");
        Camera cam = Camera();
        Transform linear = new GameObject("linear").transform, curved = new GameObject("curved").transform;
        linear.gameObject.SetActive(false);

        // Design points (0,360) (640,0) (1280,360) on a 1280x720 screen: world (-640,0) to (640,0), the curve's top at (0,180).
        Util.CallMethod("Fish", "Swim", cam, linear, curved);
        float top = float.MinValue, off = 0;
        int frames = 0;
        Assert.True(TestEngine.StepUntil(() =>
        {
            frames++;
            top = Math.Max(top, curved.position.y);
            off = Math.Max(off, Math.Abs(linear.position.y));
            return Hidden("more") == 2;
        }, 200));
        Assert.True(linear.gameObject.activeSelf);
        Assert.Equal(180f, top, 1f);
        Assert.Equal(0f, off, 3);
        Assert.True((linear.position - new Vector3(640, 0, 0)).magnitude < 0.01f && (curved.position - new Vector3(640, 0, 0)).magnitude < 0.01f);
        Assert.InRange(frames, 20, 30);   // 14 steps of 0.05 s: 0.7 s

        // Near-vertical exits of the fifth formation run thousands of points off screen: 0.005 s a point keeps the test short.
        Util.CallMethod("Fish", "Points", cam, 0.005);
        TestEngine.Step(15);   // the fifth formation is built over frames
        SceneTraces traces = FishTraceBulider.Get().sceneTrace;
        List<Vector3>[][] sets = { traces.scene_kind_1_trace, traces.scene_kind_2_trace, traces.scene_kind_3_trace, traces.scene_kind_4_trace, traces.scene_kind_5_trace };
        var fish = sets.Select((s, k) => s.Select((_, i) => new GameObject("fish" + k + "_" + i).AddComponent<SpriteRenderer>()).ToArray()).ToArray();
        Util.CallMethod("Fish", "Scenes", fish.Select(f => f.Select(r => r.transform).ToArray()).ToArray(), fish);
        // The fifth formation's points are turned to world space in place when it is built.
        var ends = sets.Select((s, k) => s.Select(t => k == 4 ? t[t.Count - 1] : World(cam, t[t.Count - 1])).ToArray()).ToArray();
        for (int k = 0; k < 5; k++) Assert.Equal((double)sets[k].Length, Util.CallMethod("Fish", "Hidden", k)[1]);

        Assert.True(TestEngine.StepUntil(() => Enumerable.Range(0, 5).All(k => Hidden(k) == sets[k].Length), 1500));
        for (int k = 0; k < 5; k++)
            for (int i = 0; i < fish[k].Length; i++)
                Assert.True((fish[k][i].transform.position - ends[k][i]).magnitude < 0.01f, "formation " + k + " fish " + i);

        // The fourth formation's first side starts its fish 512 apart on a line along the diagonal from (0, 568) to (1128, 0).
        float diagonal = Mathf.Sqrt(1128 * 1128 + 568 * 568);
        Near(-512 * 1128 / diagonal, 512 * 568 / diagonal, sets[3][1][0] - sets[3][0][0], 0.01f);
    }

    const string Shots = @"
Shots = { hits = {} }
function Shots.Fire(bullet, camera)
  bullet:Init({x = 0, y = 5}, {x = 0, y = 0, z = 0}, function(col) Shots.hits[#Shots.hits + 1] = col.gameObject.name end, camera, 300)
  bullet:Shoot()
end
function Shots.Hits() return table.concat(Shots.hits, ' ') end
";

    static BoxCollider2D Box(string name, float y, int layer, string tag)
    {
        var go = new GameObject(name) { layer = layer, tag = tag };
        go.transform.position = new Vector3(0, y, 0);
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(42, 42);
        return box;
    }

    // The bullet flies 10 units a frame up its local y, reports each frame the fish (tag "fish", layer 9) its box
    // overlaps, and turns back when it leaves the top of the view, so it meets the fish again on the way down.
    [Fact]
    public void LuaBulletReportsTheFishItOverlapsAndBouncesOffTheEdge()
    {
        var lua = LuaTests.Lua(("Shots.lua", Shots));
        lua.DoFile("Shots");
        Camera cam = Camera();
        cam.gameObject.tag = "MainCamera";
        Box("fish", 100, 9, "fish");
        Box("weed", 200, 9, "Untagged");
        Box("deep", 300, 0, "fish");
        var bullet = new GameObject("bullet").AddComponent<Jalnetix.FishGame.Bullet>();
        bullet.gameObject.AddComponent<SpriteRenderer>();
        bullet.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
        TestEngine.Step();

        Util.CallMethod("Shots", "Fire", bullet, cam);
        float top = 0;
        Assert.True(TestEngine.StepUntil(() => (top = Math.Max(top, bullet.transform.position.y)) > 0 && bullet.transform.position.y < 0, 200));
        Assert.Equal(365f, top, 3);
        // The fish's box (y 79..121) meets the bullet's (+-5) at y 75, 85 ... 125: six frames each way.
        Assert.Equal(string.Join(" ", Enumerable.Repeat("fish", 12)), Util.CallMethod("Shots", "Hits")[0]);
    }

    static void Near(float x, float y, Vector3 v, float tolerance = 1e-3f)
    {
        Assert.True(Mathf.Abs(v.x - x) < tolerance && Mathf.Abs(v.y - y) < tolerance, "(" + x + ", " + y + ") expected, got " + v);
    }

    // Linear traces: DetailLinear steps `distance` along the line and ends exactly on the last point; BuildLinear
    // keeps only the two ends and counts steps of `speed`; too few points or no distance give an empty trace.
    [Fact]
    public void LinearTracesStepByTheDistanceAndKeepTheEnds()
    {
        MathfAide.Trace t = MathfAide.DetailLinear(new float[] { 0, 6 }, new float[] { 0, 8 }, 2, 3);
        Assert.Equal(5, t.count);
        Near(1.8f, 2.4f, t.path[1]);
        Near(5.4f, 7.2f, t.path[3]);
        Near(6, 8, t.path[4]);
        t = MathfAide.DetailLinear(new float[] { 6, 0 }, new float[] { 8, 0 }, 2, 3);
        Near(4.2f, 5.6f, t.path[1]);
        Assert.Null(MathfAide.DetailLinear(new float[] { 0 }, new float[] { 0 }, 1, 3).path);
        Assert.Null(MathfAide.DetailLinear(new float[] { 0, 6 }, new float[] { 0, 8 }, 2, 0).path);

        t = MathfAide.BuildLinear(new[] { new Vector2(0, 0), new Vector2(50, 50), new Vector2(6, 8), new Vector2(99, 99) }, 3, 3);
        Assert.Equal(2, t.path.Length);
        Near(6, 8, t.path[1]);
        Assert.Equal(5, t.count);
    }

    // Bezier traces: BuildBezierEx samples the quadratic curve of its first three points at 51 even parameters and
    // counts the polyline's length in steps of `distance`; BuildBezier keeps curve points one chord of `distance` apart.
    [Fact]
    public void BezierTracesFollowTheCurve()
    {
        MathfAide.Trace t = MathfAide.BuildBezierEx(new[] { new Vector2(0, 0), new Vector2(50, 100), new Vector2(100, 0) }, 3, 30);
        Assert.Equal(51, t.path.Length);
        Near(0, 0, t.path[0]);
        Near(50, 50, t.path[25]);
        Near(100, 0, t.path[50]);
        t = MathfAide.BuildBezierEx(new[] { new Vector2(0, 0), new Vector2(50, 0), new Vector2(100, 0), new Vector2(500, 500) }, 4, 30);
        Near(2, 0, t.path[1]);
        Assert.Equal(4, t.count);   // 100 long in steps of 30

        t = MathfAide.BuildBezier(new[] { new Vector2(0, 0), new Vector2(50, 100), new Vector2(100, 0) }, 3, 10);
        Assert.Equal(t.count, t.path.Length);
        Near(0, 0, t.path[0]);
        for (int i = 1; i < t.path.Length; i++)
        {
            Assert.InRange((t.path[i] - t.path[i - 1]).magnitude, 10f, 10.01f);
            Assert.Equal(2 * t.path[i].x * (1 - t.path[i].x / 100), t.path[i].y, 1);   // x = 100t, y = 200t(1-t)
        }
        Assert.True(t.path[t.path.Length - 1].x > 90);
    }

    // Circles: clockwise starts at the top, otherwise at the right going counter-clockwise; a closed circle repeats its
    // first point; the rotating formation's points carry their heading (radians, from the last step's chord) in z.
    [Fact]
    public void CirclesStartByTheirDirectionAndCarryTheHeading()
    {
        Vector3 c = new Vector3(10, 20, 0);
        Vector3[] cw = MathfAide.BuildCircle(c, 5, 4, true), ccw = MathfAide.BuildCircle(c, 5, 4, false);
        Near(10, 25, cw[0]); Near(15, 20, cw[1]); Near(10, 15, cw[2]);
        Near(15, 20, ccw[0]); Near(10, 25, ccw[1]); Near(5, 20, ccw[2]);
        Assert.Null(MathfAide.BuildCircle(c, 5, 0, true));
        Vector3[] full = MathfAide.BuildFullCircle(c, 5, 4);
        Assert.Equal(5, full.Length);
        Assert.Equal(full[0], full[4]);
        Vector3[] closed = MathfAide.BuildCircle(10, 20, 0, 5, 4, false, true);
        Assert.Equal(closed[0], closed[3]);

        Vector3[] ring = MathfAide.BuildCircle(10, 20, 5, 4, Mathf.PI / 2, 0.02f);
        Near(10, 25, ring[0]);
        Assert.Equal(Mathf.PI - 0.01f, ring[0].z, 3);     // moving left
        Assert.Equal(-0.01f, ring[2].z, 3);               // bottom point, moving right and a little down
        Assert.Equal(Mathf.PI / 2, MathfAide.BuildCircle(10, 20, 5, 4, 0, 0)[1].z);
        Assert.Null(MathfAide.BuildCircle(10, 20, 5, 0, 0, 0.02f));
    }

    static Vector3 World(Camera cam, Vector3 screen)
    {
        Vector3 p = cam.ScreenToWorldPoint(screen);
        return new Vector3(p.x, -p.y, 0);
    }
}
