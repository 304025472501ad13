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
    }

    const string Shots = @"
Shots = { hits = {} }
function Shots.Fire(bullet, pos, rot, camera)
  bullet:Init(pos, rot, function(col) Shots.hits[#Shots.hits + 1] = col.gameObject.name end, camera, 300)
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

        Util.CallMethod("Shots", "Fire", bullet, new Vector3(0, 5, 0), Vector3.zero, cam);
        float top = 0;
        Assert.True(TestEngine.StepUntil(() => (top = Math.Max(top, bullet.transform.position.y)) > 0 && bullet.transform.position.y < 0, 200));
        Assert.Equal(365f, top, 3);
        // The fish's box (y 79..121) meets the bullet's (+-5) at y 75, 85 ... 125: six frames each way.
        Assert.Equal(string.Join(" ", Enumerable.Repeat("fish", 12)), Util.CallMethod("Shots", "Hits")[0]);
    }

    static Vector3 World(Camera cam, Vector3 screen)
    {
        Vector3 p = cam.ScreenToWorldPoint(screen);
        return new Vector3(p.x, -p.y, 0);
    }
}
