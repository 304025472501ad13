using System;
using System.IO;
using System.Linq;
using System.Threading;
using DG.Tweening;
using Jalnetix.BLGame;
using LuaFramework;
using UnityEngine;
using Xunit;

// J16: the fish game (BL) on a game link: trace packets from the server spawn pooled fish on paths,
// bullets fly, bounce and hit, and catches go back to the server.
public class FishGameTests : IDisposable
{
    readonly Stubs.GameServer server = new Stubs.GameServer();

    public void Dispose()
    {
        server.Stop();
    }

    // A fish prefab: frame animation, trigger box, blank art; `more` adds components and children.
    static string Fish(string name, string more = "")
    {
        return "@asset prefab " + name + "\n" + name + " tag=fish\n" +
            "  + Jalnetix.BLGame.BLFish\n" +
            "  + Jalnetix.BLGame.SpriteAnimation\n" +
            "      frameRender = [@:SpriteRenderer]\n      rotRender = []\n      frameShade = []\n      rotShade = []\n" +
            "      runFrame = {framerate = 8, frames = [$swim, $swim]}\n" +
            "      dieFrame = {framerate = 8, duration = 1, frames = [$die, $die]}\n" +
            "      runRot = {enable = false}\n      dieRot = {enable = false}\n" +
            "  + SpriteRenderer\n      sprite = $swim\n" +
            "  + BoxCollider2D\n      isTrigger = true\n      size = (1.5, 1)\n" + more;
    }

    static readonly string Bundle =
        "@asset sprite swim 150 100\n@asset sprite die 150 100\n@asset sprite shot 20 20\n" +
        Fish("fish1") + Fish("fish2") + Fish("fish4") + Fish("fish23") + Fish("fish24") + Fish("fish34") +
        Fish("fish21", "  + Jalnetix.BLGame.DisPlayMul\n  point\n    + Transform\n        localPosition = (0, 0.8, 0)\n") +
        "@asset prefab bullet1\nbullet1\n  + Jalnetix.BLGame.BLBullet\n  + SpriteRenderer\n      sprite = $shot\n" +
        "  + BoxCollider2D\n      isTrigger = true\n      size = (0.2, 0.2)\n  + Rigidbody2D\n" +
        "@asset prefab net1\nnet1\n" +
        "@asset prefab LKMul\nLKMul\n  + UILabel\n";

    // Traces are in the 1366 x 768 data screen (y down); on the 1280 x 720 screen with an orthographic
    // camera of size 5, data (683, 384) is world (0, 0), 1366 data wide is 17.78 world wide.
    const string Lua = @"
Fish = { got = {} }
local BLGameManager = Jalnetix.BLGame.BLGameManager
local PoolManager = Jalnetix.PoolManager
local DataBase = Jalnetix.Net.DataBase
local Res = LuaFramework.LuaHelper.GetResManager

-- The link's handler: notes every 180 packet the server sends back; an echoed catch (113) or
-- kill-some (134) stands for the server's answer, and its fish are caught. The BL game's handler
-- comes next.
FishLink = {}
local function join(list)
  for i, v in ipairs(list) do list[i] = string.format('%g', v) end
  return table.concat(list, ',')
end
function FishLink.OnHandler(packet)
  if packet.header.bMainID ~= 180 then return false end
  local d = DataBase.New()
  d:UnPack(packet.bytes)
  local sub, fm, s = d.header.bAssistantID, BLGameManager.fishManager
  if sub == 122 then s = { (d.header.uMessageSize - 20) // 56 }
  elseif sub == 112 then s = { d:ReadInt(), d:ReadFloat(), d:ReadInt16() }
  elseif sub == 113 then
    s = { d:ReadInt16(), d:ReadInt16() }
    fm:CatchFish(s[1])
  elseif sub == 134 then
    s = { d:ReadInt16(), d:ReadInt16(), d:ReadInt16() }
    for i = 1, s[3] do
      s[3 + i] = d:ReadInt16()
      fm:CatchFish(s[3 + i])
    end
    fm:CatchFish(s[2])
  end
  Fish.got[#Fish.got + 1] = string.format('%g', sub) .. ':' .. join(s or {})
  return false
end

function Fish.Start(port)
  Fish.client = Jalnetix.GameClient.Create('FishLink', '127.0.0.1', port)
  BLGameManager.GetInstance(Fish.client)
  local cfg = BLGameManager.config
  local speed, mul = {}, {}
  for k = 1, 40 do speed[k], mul[k] = 1, k + 9 end
  speed[1] = 30
  cfg:SetFishInfo(speed, mul)
  cfg:SetScreenLimit(720, 0, 0, 1280)
  cfg:SetBombRect(200, 200)
  cfg.bulletColCount = 1
  Res():Push()
  local pool = PoolManager.getInstance(cfg.prefabPoolName)
  local c = pool:CreateConfig()
  c.bundleName = 'fish'
  c.count = 2
  pool:Init({ c }, function() Fish.got[#Fish.got + 1] = 'pools' end)
  local ui = PoolManager.getInstance(cfg.uiPoolName, 'UIRoot')
  local l = ui:CreateConfig()
  l.prefab = Res():LoadBundle('fish'):LoadAsset('LKMul')
  ui:Init({ l })
end

-- A trace message (kind, id, type, point count, points) sent for the server to send back.
local function Traces(list)
  local db = DataBase.New()
  db.mainID = 180
  db.subID = 122
  db.onUnPack = function(d, pos)
    for _, t in ipairs(list) do
      for i = 1, 10 do d:WriteFloat(t[5][i] or 0) end
      d:WriteInt(t[4]) d:WriteInt(t[1]) d:WriteInt(t[2]) d:WriteInt(t[3])
    end
    return 56 * #list
  end
  Fish.client:SendPro(db)
end

function Fish.Swim()
  Traces({ { 0, 1, 0, 2, { 200, 200, 1100, 200 } }, { 0, 2, 1, 3, { 200, 600, 683, 100, 1100, 600 } } })
end
function Fish.None() Traces({}) end
function Fish.Target() Traces({ { 20, 10, 0, 2, { 1259, 238, 952, 238 } } }) end
function Fish.Bomb()
  Traces({ { 22, 20, 0, 2, { 376, 307, 683, 307 } }, { 1, 21, 0, 2, { 491, 269, 798, 269 } }, { 1, 22, 0, 2, { 990, 154, 1298, 154 } } })
end

function Fish.Fire(gun, id)
  local rot = gun.eulerAngles
  BLGameManager.instance:SendUserFire(1, rot.z, id, 1, 0)
  BLGameManager.bulletManager:AddBullet('bullet1', id, gun.position, rot, 'net1')
end

function Fish.Got() return table.concat(Fish.got, ' ') end
";

    static string Got() { return (string)Util.CallMethod("Fish", "Got")[0]; }

    // Steps frames while the game link's packets come and go, for up to 20 s. Fish swim on meanwhile, so
    // each frame waits 10 ms: a slow round trip under load costs few frames of their paths.
    static bool Net(Func<bool> condition)
    {
        return TestEngine.StepUntil(() => { Thread.Sleep(10); return condition(); }, 2000);
    }

    static Transform Gun(float x, float y, float angle)
    {
        Transform gun = new GameObject("Gun").transform;
        gun.position = new Vector3(x, y, 0);
        gun.eulerAngles = new Vector3(0, 0, angle);
        return gun;
    }

    static Camera MainCamera()
    {
        Camera cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        cam.orthographic = true;
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    [Fact]
    public void TracesFromTheServerSwimFishAndBulletsBounceHitAndSendCatches()
    {
        var lua = LuaTests.Lua(("Fish.lua", Lua));
        AppFacade.Instance.AddManager(new GameObject("ResourceManager").AddComponent<ResourceManager>());
        Directory.CreateDirectory(Util.ResPath);
        File.WriteAllText(Util.ResPath + "fish.unity3d", Bundle);
        Camera cam = MainCamera();
        var uiRoot = new GameObject("UIRoot") { tag = "GuiCamera" };
        Camera uiCam = new GameObject("Camera").AddComponent<Camera>();
        uiCam.orthographic = true;
        uiCam.orthographicSize = 1;
        uiCam.transform.parent = uiRoot.transform;
        server.Start(0);
        lua.DoFile("Fish");
        Util.CallMethod("Fish", "Start", server.Port);
        Assert.True(Net(() => server.TestAnswers == 1 && Got() == "pools"));

        // A linear and a curved fish swim their paths and go back to the pool at the end.
        Util.CallMethod("Fish", "Swim");
        Assert.True(Net(() => BLGameManager.fishManager.GetFish(1) != null));
        BLFish line = BLGameManager.fishManager.GetFish(1);
        Vector3 lineStart = line.transform.position;
        TestEngine.Step();
        BLFish curve = BLGameManager.fishManager.GetFish(2);
        Vector3 curveStart = curve.transform.position;
        float drift = 0, top = curveStart.y;
        Assert.True(TestEngine.StepUntil(() =>
        {
            drift = Mathf.Max(drift, Mathf.Abs(line.transform.position.y - lineStart.y));
            top = Mathf.Max(top, curve.transform.position.y);
            return !line.gameObject.activeSelf && !curve.gameObject.activeSelf;
        }, 200));
        Assert.Equal(-6.29f, lineStart.x, 1);
        Assert.Equal(2.4f, lineStart.y, 1);
        Assert.Equal(5.43f, line.transform.position.x, 1);
        Assert.True(drift < 0.01f);
        Assert.True(top > curveStart.y + 2.5f);
        Assert.Null(BLGameManager.fishManager.GetFish(1));
        Assert.Null(BLGameManager.fishManager.GetFish(2));

        // A trace message with no traces spawns nothing.
        Util.CallMethod("Fish", "None");
        Assert.True(Net(() => Got().Contains("122:0")));
        TestEngine.Step(2);
        Assert.DoesNotContain(BLGameManager.prefabPool.GetComponentsInChildren<BLFish>(), f => f.gameObject.activeSelf);

        // The multiplier label counts up over a fish; a bullet bounces off the right edge, hits it, a
        // catch goes out and the caught fish dies with its label.
        Util.CallMethod("Fish", "Target");
        Assert.True(Net(() => BLGameManager.fishManager.GetFish(10) != null));
        BLFish target = BLGameManager.fishManager.GetFish(10);
        UILabel label = BLGameManager.uiPool.GetComponentsInChildren<UILabel>().Single(l => l.gameObject.activeSelf);
        Assert.True(TestEngine.StepUntil(() => label.text == "32", 100));
        Vector3 onScreen = cam.WorldToScreenPoint(target.transform.Find("point").position);
        Assert.Equal(onScreen.x, uiCam.WorldToScreenPoint(label.transform.position).x, 1);
        Assert.Equal(onScreen.y, uiCam.WorldToScreenPoint(label.transform.position).y, 1);
        Util.CallMethod("Fish", "Fire", Gun(6, -4, -45), 7);
        BLBullet bullet = BLGameManager.bulletManager.GetBullet(7);
        float right = 0;
        Assert.True(TestEngine.StepUntil(() =>
        {
            right = Mathf.Max(right, bullet.transform.position.x);
            return !bullet.gameObject.activeSelf;
        }, 60));
        Assert.True(right > 8.89f && bullet.transform.position.x < right - 1);
        Assert.True(Net(() => Got().Contains("113:10,7")));
        Assert.True(Net(() => !target.gameObject.activeSelf));
        Assert.False(target.tweener.IsActive());
        Assert.False(label.gameObject.activeSelf);
        Assert.Contains("112:1,315,7", Got());

        // A bomb fish hit sends a kill-some with the fish in its range, not a catch.
        Util.CallMethod("Fish", "Bomb");
        Assert.True(Net(() => BLGameManager.fishManager.GetFish(22) != null));
        BLFish bomb = BLGameManager.fishManager.GetFish(20), near = BLGameManager.fishManager.GetFish(21), far = BLGameManager.fishManager.GetFish(22);
        Util.CallMethod("Fish", "Fire", Gun(-4, -4, 0), 8);
        Assert.True(Net(() => Got().Contains("134:8,20,1,21")));
        Assert.True(Net(() => !bomb.gameObject.activeSelf && !near.gameObject.activeSelf));
        Assert.True(far.gameObject.activeSelf);
        Assert.DoesNotContain("113:20", Got());
        Assert.DoesNotContain(TestEngine.Log, l => l.StartsWith("Error") || l.StartsWith("Exception"));

        // The game is left (its manager and pool destroyed, as by a scene change) while the link stays: a
        // late trace reaches the link's Lua only, and the pool's name is free.
        string poolName = BLGameManager.config.prefabPoolName;
        UnityEngine.Object.Destroy(BLGameManager.instance.gameObject);
        UnityEngine.Object.Destroy(BLGameManager.prefabPool.gameObject);
        TestEngine.Step();
        Assert.Null(Jalnetix.PoolManager.getPoolManager(poolName));
        Util.CallMethod("Fish", "Target");
        Assert.True(Net(() => Got().Split(' ').Count(s => s == "122:1") == 2));
        Assert.DoesNotContain(TestEngine.Log, l => l.StartsWith("Error") || l.StartsWith("Exception"));
    }

    // A BL game on a link that is not connected (its sends go nowhere), the main camera, and the
    // bundle's prefabs in the game's pool, one of each preloaded.
    static void Game()
    {
        string dir = TestEngine.Reset();
        MainCamera();
        var link = new GameObject("GameClient").AddComponent<Jalnetix.GameClient>();
        link.client = new Jalnetix.Net.ClientSocket();
        BLGameManager.GetInstance(link);
        BLConfig cfg = BLGameManager.config;
        cfg.SetFishInfo(Enumerable.Repeat(1, 40).ToArray(), Enumerable.Range(10, 40).ToArray());
        cfg.SetScreenLimit(720, 0, 0, 1280);
        File.WriteAllText(dir + "/fish.unity3d", Bundle);
        GameObject[] prefabs = AssetBundle.LoadFromFile(dir + "/fish.unity3d").LoadAllAssets<GameObject>();
        Jalnetix.PoolManager.getInstance(cfg.prefabPoolName).Init(prefabs.Select(p => new Jalnetix.PoolResConfig { prefab = p, count = 1 }).ToArray());
    }

    // Fish (kind, id, world x, y) from a trace message, each swimming right, 4 world units in 10 s.
    static BLFish[] Spawn(params (int kind, int id, float x, float y)[] fish)
    {
        var msg = new MSG_BL_R_FishTrace();
        foreach (var f in fish)
            msg.list.Add(new FishTrace { fishKind = f.kind, fishID = f.id, count = 2, traceType = TraceType.Linear, points = new[] { Data(f.x, f.y), Data(f.x + 4, f.y) } });
        BLGameManager.fishManager.AddFish(msg);
        TestEngine.Step(fish.Length + 1);
        return fish.Select(f => BLGameManager.fishManager.GetFish(f.id)).ToArray();
    }

    static Vector2 Data(float x, float y)
    {
        return new Vector2((x / 17.7778f + 0.5f) * 1366, (0.5f - y / 10) * 768);
    }

    // Lightning (23) takes every other fish on screen, kind 30 + n every fish of kind n; an ordinary
    // kind takes nothing, so its hit is a single catch.
    [Fact]
    public void SpecialKindsTakeInTheirFish()
    {
        Game();
        BLFish[] f = Spawn((23, 1, -6, 0), (3, 2, -2, 2), (3, 3, 2, -2), (33, 4, 4, 2), (3, 5, 12, 0));
        BLFishManager fm = BLGameManager.fishManager;
        Assert.Equal(new short[] { 2, 3, 4 }, fm.GetScreenFish(f[0]).OrderBy(i => i));
        Assert.Equal(new short[] { 2, 3, 5 }, fm.GetSameKindFish(f[3]).OrderBy(i => i));
        Assert.True(fm.CatchRangeFish(9, f[0]));
        Assert.False(fm.CatchRangeFish(9, f[1]));
    }

    // A kill-some message carries the whole count but at most maxCatchFishCount ids.
    [Fact]
    public void KillSomeFishWritesTheWholeCountButAtMostMaxCatchFishCountIds()
    {
        TestEngine.Reset();
        BLGameManager.config = new BLConfig { maxCatchFishCount = 2 };
        var msg = new MSG_BL_S_KillSomeFish { bulletId = 7, fishId = 20, count = 3, rangIds = new short[] { 4, 5, 6 } };
        msg.Pack();
        Assert.Equal(30u, msg.header.uMessageSize);
        Assert.Equal(new short[] { 7, 20, 3, 4, 5 }, Enumerable.Range(0, 5).Select(i => BitConverter.ToInt16(msg.bytes, 20 + 2 * i)));
    }

    // Lock-on takes the lockable fish (kind 15 up) on screen in turn; a locked bullet steers to its
    // fish, passing another fish on the way without hitting it.
    [Fact]
    public void LockOnTakesLockableFishOnScreenInTurnAndALockedBulletHitsOnlyItsFish()
    {
        Game();
        BLFish[] f = Spawn((20, 1, -4, 3), (3, 2, 2, -0.5f), (20, 3, 4, 3), (20, 4, 12, 0));
        BLFishManager fm = BLGameManager.fishManager;
        Assert.Same(f[0], fm.GetLockFish());
        Assert.Same(f[2], fm.SwitchLockFish(f[0]));
        Assert.Same(f[0], fm.SwitchLockFish(f[2]));
        BLGameManager.bulletManager.AddBullet("bullet1", 5, new Vector3(0, -4, 0), Vector3.zero, "net1", f[2]);
        BLBullet bullet = BLGameManager.bulletManager.GetBullet(5);
        Assert.True(TestEngine.StepUntil(() => !bullet.gameObject.activeSelf, 60));
        Assert.Equal(new Color(0.96f, 0.76f, 0.17f, 1), f[2].GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.white, f[1].GetComponent<SpriteRenderer>().color);
        // These fish carry a multiplier label, but this game has no label pool: they swim without one.
        Assert.DoesNotContain(TestEngine.Log, l => l.StartsWith("Exception"));
    }

    // A fish that only spins (frames off, though the die frames' count is finite) leaves the game when its die
    // spin ends.
    [Fact]
    public void ACaughtFishThatOnlySpinsLeavesWhenItsDieSpinEnds()
    {
        Game();
        var anim = BLGameManager.prefabPool.GetComponentsInChildren<SpriteAnimation>(true).Single(a => a.name.StartsWith("fish4"));
        anim.runFrame = new Frame { enable = false, frames = new Sprite[0] };
        anim.runRot = new Config { framerate = 0.5f };
        anim.dieFrame = new Frame { enable = false, duration = 1, frames = new Sprite[0] };
        anim.dieRot = new Config { framerate = 0.5f, duration = 0.5f };
        anim.rotRender = new[] { anim.GetComponent<SpriteRenderer>() };
        BLFish fish = Spawn((3, 1, -4, 0))[0];
        Assert.Same(anim, fish.GetComponent<SpriteAnimation>());
        BLGameManager.fishManager.CatchFish(1);
        Assert.True(TestEngine.StepUntil(() => !fish.gameObject.activeSelf, 60));
        Assert.Null(BLGameManager.fishManager.GetFish(1));
    }

    // Fish on screen stand still for the pause given last; fish off screen swim on.
    [Fact]
    public void PausedFishOnScreenStandStillForTheLastTimeGiven()
    {
        Game();
        BLFish[] f = Spawn((3, 1, -4, 0), (3, 2, 12, 0));
        BLGameManager.fishManager.PauseMoveInScreen(1);
        BLGameManager.fishManager.PauseMoveInScreen(3);
        Vector3 on = f[0].transform.position, off = f[1].transform.position;
        TestEngine.Step(60);
        Assert.Equal(on, f[0].transform.position);
        Assert.NotEqual(off, f[1].transform.position);
        TestEngine.Step(35);
        Assert.NotEqual(on, f[0].transform.position);
    }
}
