using System;
using System.Collections.Generic;
using System.IO;
using Jalnetix;
using LuaFramework;
using PathologicalGames;
using UnityEngine;
using Xunit;

// J19: SpriteAnimator cycles the sprites of its AnimationConfig (or spins them) in the frame loop, calls its Lua
// finish callbacks and goes back to the "3DPool" pool; SpriteAnimators plays its child animators as one.
public class SpriteAnimatorTests
{
    /// <summary>A bundle file in the test's data folder holding the given assets (the bundle text format).</summary>
    internal static AssetBundle Bundle(string assets)
    {
        string path = Path.Combine(Application.persistentDataPath, "test.unity3d");
        File.WriteAllText(path, assets);
        return AssetBundle.LoadFromFile(path);
    }

    // A fish as the fish game's pool holds it, a group of two animated parts, and a spinning coin.
    const string Prefabs = @"
@asset prefab fish
fish
  + SpriteRenderer
  + BoxCollider2D
  + Jalnetix.SpriteAnimator
      RunAnimation = {sprites = [$r0, $r1, $r2], interval = 0.1, type = Sprite}
      DieAnimation = {sprites = [$d0, $d1], interval = 0.1, duration = 2, type = Sprite}
@asset prefab group
group
  + BoxCollider2D
  + Jalnetix.SpriteAnimators
  body
    + SpriteRenderer
    + Jalnetix.SpriteAnimator
        RunAnimation = {sprites = [$b0, $b1], interval = 0.1, type = Sprite}
        DieAnimation = {sprites = [$x0, $x1], interval = 0.1, duration = 1, type = Sprite}
  fin
    + SpriteRenderer
    + Jalnetix.SpriteAnimator
        RunAnimation = {sprites = [$f0], interval = 0.6, type = Rotation}
        DieAnimation = {sprites = [$f0], interval = 0.6, duration = 5, type = Rotation}
@asset prefab coin
coin
  + SpriteRenderer
  + Jalnetix.SpriteAnimator
      RunAnimation = {sprites = [$c0, $c1], interval = 0.6, duration = 0.9, type = Rotation}
";

    // The game's Lua side: registers finish callbacks under keys and lets the animator die.
    const string Fish = @"
Fish = { log = '' }
function Fish.OnFinish(anim, ...)
  for i, key in ipairs({...}) do
    anim:AddFinish(function() Fish.log = Fish.log .. ' ' .. key .. i end, key)
  end
end
function Fish.Die(go, ...)
  local anim = go:GetComponent(typeof(Jalnetix.SpriteAnimator))
  Fish.OnFinish(anim, ...)
  anim:PlayDie()
end
function Fish.Log() local l = Fish.log Fish.log = '' return l end
";

    /// <summary>Lua with the Fish module and the "3DPool" pool holding the three prefabs, as the fish game sets it up.</summary>
    static PoolManager Pool()
    {
        LuaTests.Lua(("Fish.lua", Fish)).DoFile("Fish");
        AssetBundle b = Bundle(Prefabs);
        PoolManager pool = PoolManager.getInstance("3DPool");
        var configs = new List<PoolResConfig>();
        foreach (string name in new[] { "fish", "group", "coin" })
        {
            PoolResConfig c = pool.CreateConfig();
            c.prefab = b.LoadAsset<GameObject>(name);
            configs.Add(c);
        }
        pool.Init(configs.ToArray());
        return pool;
    }

    static string Sprite(Component c) { return c.GetComponent<SpriteRenderer>().sprite.name; }

    /// <summary>Steps until go is inactive (or frames run out), giving the sprites shown, each change once.</summary>
    static string Frames(GameObject go, Func<string> shown, int frames)
    {
        var seen = new List<string> { shown() };
        for (int i = 0; i < frames && go.activeSelf; i++)
        {
            TestEngine.Step();
            if (shown() != seen[seen.Count - 1]) seen.Add(shown());
        }
        return string.Join(",", seen);
    }

    [Fact]
    public void AnimatorsPlayTheirFramesCallLuaWhenDoneAndGoBackToThePool()
    {
        PoolManager pool = Pool();
        SpriteAnimator fish = pool.Spawn("fish").GetComponent<SpriteAnimator>();
        Assert.Equal("r0,r1,r2,r0,r1", Frames(fish.gameObject, () => Sprite(fish), 12));
        Assert.True(fish.GetComponent<Collider2D>().enabled);

        // Lua finds the prefab's animator; its callbacks under two keys (the second under "hall" is ignored) run when the death cycles are done.
        Util.CallMethod("Fish", "Die", fish.gameObject, "hall", "hall", "fish");
        Assert.False(fish.GetComponent<Collider2D>().enabled);
        Assert.Equal("r1,d0,d1,d0,d1,d0", Frames(fish.gameObject, () => Sprite(fish), 30));
        Assert.Equal(" hall1 fish3", Util.CallMethod("Fish", "Log")[0]);
        Assert.False(fish.gameObject.activeSelf);
        Assert.Same(fish.transform, pool.Spawn("fish"));

        // The group runs each child's own animation; its Lua callback runs when the first child has died.
        SpriteAnimator group = pool.Spawn("group").GetComponent<SpriteAnimators>();
        Transform body = group.transform.Find("body"), fin = group.transform.Find("fin");
        Assert.Equal("b0,b1,b0,b1", Frames(group.gameObject, () => Sprite(body), 10));
        Assert.NotEqual(0f, fin.localEulerAngles.z);
        Util.CallMethod("Fish", "Die", group.gameObject, "group");
        Assert.Equal("b1,x0,x1,x0", Frames(group.gameObject, () => Sprite(body), 30));
        Assert.Equal(" group1", Util.CallMethod("Fish", "Log")[0]);
        Assert.False(group.gameObject.activeSelf);
    }

    // The rotation kind keeps the first sprite and turns it once per interval; its duration is in seconds, after
    // which the run ends by itself.
    [Fact]
    public void TheSpinningKindTurnsOncePerIntervalAndStopsAfterItsSeconds()
    {
        PoolManager pool = Pool();
        SpriteAnimator coin = pool.Spawn("coin").GetComponent<SpriteAnimator>();
        Util.CallMethod("Fish", "OnFinish", coin, "coin");
        TestEngine.Step(9);
        Assert.Equal("c0", Sprite(coin));
        Assert.Equal(180f, coin.transform.localEulerAngles.z, 1f);
        Assert.True(TestEngine.StepUntil(() => !coin.gameObject.activeSelf, 30));
        Assert.Equal(0.9f, Time.time, 0.05f);
        Assert.Equal(" coin1", Util.CallMethod("Fish", "Log")[0]);
        Assert.False(coin.GetComponent<TweenRotation>().enabled);
    }

    // Finish disposes Lua's callbacks: a respawned animator runs again but calls nothing registered before.
    [Fact]
    public void FinishCallbacksRunOnceAndARespawnedAnimatorRunsAgain()
    {
        PoolManager pool = Pool();
        SpriteAnimator fish = pool.Spawn("fish").GetComponent<SpriteAnimator>();
        Util.CallMethod("Fish", "Die", fish.gameObject, "hall");
        Assert.True(TestEngine.StepUntil(() => !fish.gameObject.activeSelf, 30));
        Assert.Equal(" hall1", Util.CallMethod("Fish", "Log")[0]);
        pool.Spawn("fish");
        Assert.Equal("r0,r1", Frames(fish.gameObject, () => Sprite(fish), 4));
        fish.PlayDie();
        Assert.True(TestEngine.StepUntil(() => !fish.gameObject.activeSelf, 30));
        Assert.Equal("", Util.CallMethod("Fish", "Log")[0]);
    }
}
