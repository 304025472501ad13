/*
 * Lua's Start hands seven transforms and a light to DOTweenMgr for a move, rotate, scale, color,
 * path, jump and three ten-second moves, and each OnComplete appends its name to Tweens.ends.
 * Control then pauses, kills and completes three of the long moves by their target. The test steps
 * frames while sampling the jumper and walker, then compares every end state with the values in
 * the Lua table.
 */
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

// J18: Lua tweens through DOTweenMgr (CustomTween handles with a Lua OnComplete, a path from a Lua table,
// a jump sequence with DOTween's own OnComplete) and controls tweens by their target.
public class TweenTests
{
    const string Tweens = @"
Tweens = { ends = {} }
local names = { 'mover', 'scaler', 'walker', 'jumper', 'paused', 'killed', 'completed' }
local t = {}
local function mark(name) return function() Tweens.ends[#Tweens.ends + 1] = name end end
function Tweens.Start(trs, light)
  local pos, jumpTo = {x = 30, y = 0, z = 0}, {x = 0, y = 0, z = 20}
  for i, name in ipairs(names) do t[name] = trs[i - 1] end
  local mgr = Jalnetix.DOTweenMgr.Instance
  Tweens.move = mgr:DoMove(t.mover, pos, 1):OnComplete(mark('move'))
  mgr:DoRotate(t.mover, {x = 0, y = 0, z = 90}, 1)
  mgr:DoScale(t.scaler, 3, 1)
  mgr:DoColor(light, {r = 1, g = 0, b = 0, a = 0.5}, 1)
  mgr:DoPath(t.walker, { {x = 10, y = 0, z = 0}, {x = 10, y = 10, z = 0} }, 1):OnComplete(mark('path'))
  mgr:DOJump(t.jumper, jumpTo, 5, 2, 1, false):OnComplete(mark('jump'))
  for i = 5, 7 do mgr:DoMove(t[names[i]], pos, 10):OnComplete(mark(names[i])) end
end
function Tweens.Control()
  local mgr = Jalnetix.DOTweenMgr.Instance
  return mgr:DOPause(t.paused), mgr:DOKill(t.killed), mgr:DOComplete(t.completed, true), mgr:DOKill(t.killed)
end
function Tweens.Ends() return table.concat(Tweens.ends, ' '), Tweens.move end
";

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, expected + " expected, got " + actual);
    }

    [Fact]
    public void LuaTweensAndControlsTweensByTarget()
    {
        var lua = LuaTests.Lua(("Tweens.lua", Tweens));
        lua.DoFile("Tweens");
        // The order must match Lua's names table, since Lua reads the array as trs[i - 1] from
        // index 0.
        Transform[] t = "mover scaler walker jumper paused killed completed".Split(' ').Select(n => new GameObject(n).transform).ToArray();
        var light = new GameObject("light").AddComponent<Light>();
        Vector3 pos = new Vector3(30, 0, 0), jumpTo = new Vector3(0, 0, 20);
        Color color = new Color(1, 0, 0, 0.5f);

        Util.CallMethod("Tweens", "Start", t, light);
        float jumpTop = 0;
        bool corner = false;   // the walker turns at the table's first point (10,0,0)
        // track only samples and always returns false, so StepUntil runs its full frame count.
        System.Func<bool> track = () => { jumpTop = Mathf.Max(jumpTop, t[3].position.y); corner |= t[2].position.x > 9.5f && t[2].position.y < 1; return false; };
        TestEngine.StepUntil(track, 10);
        // Each call returns a count: one tween paused, one killed, one completed, and the second
        // DOKill finds nothing left on that target, so it returns 0.
        Assert.Equal(new object[] { 1.0, 1.0, 1.0, 0.0 }, Util.CallMethod("Tweens", "Control"));
        // These positions are taken after ten frames; both tweens must still be here at the end.
        Vector3 paused = t[4].position, killed = t[5].position;
        Assert.True(paused.x > 0 && killed.x > 0);
        // DOComplete moves its target straight to the end point (30, 0, 0).
        Near(pos, t[6].position);
        Assert.True(TestEngine.StepUntil(() => track() || ((string)Util.CallMethod("Tweens", "Ends")[0]).Split(' ').Length == 4, 60));
        TestEngine.Step(30);

        object[] ends = Util.CallMethod("Tweens", "Ends");
        // The paused and killed tweens never finish, so only four names are ever logged.
        Assert.Equal("completed move path jump", ends[0]);
        Assert.IsType<Jalnetix.CustomTween>(ends[1]);
        Near(pos, t[0].position);
        Assert.Equal(90f, t[0].eulerAngles.z, 2);
        Near(new Vector3(3, 3, 3), t[1].localScale);
        Assert.Equal(color, light.color);
        Assert.True(corner);
        Near(new Vector3(10, 10, 0), t[2].position);
        Near(jumpTo, t[3].position);
        // The jump power is 5, but the peak is only sampled once per frame, so it can fall short
        // of 5.
        Assert.InRange(jumpTop, 4f, 5.01f);
        Assert.Equal(paused, t[4].position);
        Assert.Equal(killed, t[5].position);
    }
}
