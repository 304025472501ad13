using System;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

// J20: the hall's UI effects in the frame loop: the horn, the waiting dots, the replayed 2D animation, the fill
// sprites, the swapped display, the device info, and effectDrag dragging the game icons Lua's HallMainPanel gives.
public class UIEffectTests
{
    // NGUI's UI root (2 / screen height, its camera orthographic of size 1) and a hall panel with every effect.
    const string Prefabs = @"
@asset prefab UIRoot
UIRoot
  + Transform
      localScale = (0.00277777785, 0.00277777785, 0.00277777785)
  Camera
    + Camera
        orthographic = true
        orthographicSize = 1
@asset prefab HallMainPanel
HallMainPanel
  Laba
    + LabaAnimation
        labas = [@Laba/l0, @Laba/l1, @Laba/l2]
        count = 2
    l0
    l1
    l2
  Waiting
    + UILabel
    + UILabelAnimation
        label = @Waiting:UILabel
  Star
    + UI2DSprite
    + UI2DSpriteAnimation
        framerate = 10
        loop = false
        frames = [$s0, $s1, $s2]
    + UI2DAnimationExtend
        interval = 1
  Glass
    + Transform
        localPosition = (0, 40, 0)
    + UISprite
        height = 100
    + SpritesFill
    water
      + Transform
          localPosition = (0, -30, 0)
      + UISprite
          height = 40
    foam
      + Transform
          localPosition = (0, -20, 0)
      + UISprite
          height = 40
          type = Filled
          fillDirection = Horizontal
  Ads
    + ReplaceDisplay
        objs = [@Ads/a0, @Ads/a1, @Ads/a2]
        interval = 2
    a0
    a1
    a2
  Status
    + UpdateDeviceInfo
        timelbl = @Status/time:UILabel
        battery = @Status/battery:UISprite
        batterylbl = @Status/level:UILabel
    time
      + UILabel
    battery
      + UISprite
    level
      + UILabel
  Games active=false
    + effectDrag
    g0
      + Transform
          localPosition = (-200, 0, 0)
      + UISprite
    g1
      + Transform
          localPosition = (200, 0, 0)
      + UISprite
";

    // The hall's Lua panel: keeps its GameObject, shows the games page, hands out the icons effectDrag moves.
    const string Panel = @"
HallMainPanel = { back = 0 }
function HallMainPanel.Awake(go) HallMainPanel.go = go end
function HallMainPanel.ShowGames() HallMainPanel.go.transform:Find('Games').gameObject:SetActive(true) end
function HallMainPanel.ReturnPos()
  local t = HallMainPanel.go.transform
  return { t:Find('Games/g0').gameObject, t:Find('Games/g1').gameObject }
end
function HallMainPanel.BackGamesGrade() HallMainPanel.back = HallMainPanel.back + 1 end
function HallMainPanel.Back() return HallMainPanel.back end
";

    /// <summary>Lua with HallMainPanel, the UI root, and the panel made under it as PanelManager makes panels.</summary>
    static Transform Hall()
    {
        LuaTests.Lua(("HallMainPanel.lua", Panel)).DoFile("HallMainPanel");
        AssetBundle b = SpriteAnimatorTests.Bundle(Prefabs);
        GameObject root = UnityEngine.Object.Instantiate(b.LoadAsset<GameObject>("UIRoot"));
        GameObject panel = UnityEngine.Object.Instantiate(b.LoadAsset<GameObject>("HallMainPanel"));
        panel.name = "HallMainPanel";
        panel.transform.SetParent(root.transform, false);
        panel.AddComponent<LuaBehaviour>();
        return panel.transform;
    }

    static T Get<T>(Transform panel, string path) where T : Component { return panel.Find(path).GetComponent<T>(); }

    static string Active(Transform parent)
    {
        return string.Concat(Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name));
    }

    static void Mouse(float x, bool? down = null)
    {
        Input.SetMousePosition(new Vector3(x, 360, 0));
        if (down.HasValue) Input.SetMouseButton(0, down.Value);
        TestEngine.Step();
    }

    [Fact]
    public void HallEffectsRunOnTheirTimersAndADragMovesLuasIconsAndCallsLuaAtItsEnd()
    {
        Transform panel = Hall();
        Transform laba = panel.Find("Laba"), ads = panel.Find("Ads");
        UILabel waiting = Get<UILabel>(panel, "Waiting");
        UI2DSprite star = Get<UI2DSprite>(panel, "Star");
        var seen = new Dictionary<string, List<string>>();
        var replays = new List<float>();
        void See(string what, string now)
        {
            if (!seen.TryGetValue(what, out var l)) seen[what] = l = new List<string>();
            if (l.Count == 0 || l[l.Count - 1] != now) { l.Add(now); if (now == "s0") replays.Add(Time.time); }
        }
        for (int i = 0; i < 200; i++)
        {
            See("laba", laba.gameObject.activeSelf ? Active(laba) : "off");
            See("waiting", waiting.text);
            See("star", star.sprite2D == null ? "" : star.sprite2D.name);
            See("ads", Active(ads));
            TestEngine.Step();
        }
        // Two passes of the horn, then it hides itself; dots 0..3; the clip replays each interval after it ends;
        // the ads take turns every two seconds.
        Assert.Equal("l0,l0l1,l0l1l2,,l0,l0l1,l0l1l2,,off", string.Join(",", seen["laba"]));
        Assert.Equal(",.,..,...,,.", string.Join(",", seen["waiting"].Take(6)));
        Assert.Equal(",s0,s1,s2,s0,s1,s2", string.Join(",", seen["star"].Take(7)));
        Assert.Equal(new[] { 0f, 1.3f, 2.6f, 3.9f, 5.2f, 6.5f }, replays.Select(t => MathF.Round(t, 1)));
        Assert.Equal(",a0,a1,a2,a0", string.Join(",", seen["ads"]));

        // At fill 0.3 the line is 20 below the glass's middle: the water (40 high, bottom at -50) is three
        // quarters full, the foam (bottom at -40) half; both fill upwards but the foam keeps its own direction.
        Get<SpritesFill>(panel, "Glass").UpdateFill(0.3f);
        var fills = new[] { "Glass", "Glass/water", "Glass/foam" }.Select(p => Get<UISprite>(panel, p));
        Assert.Equal(new[] { 0.3f, 0.75f, 0.5f }, fills.Select(s => MathF.Round(s.fillAmount, 3)));
        Assert.All(fills, s => Assert.Equal(UIBasicSprite.Type.Filled, s.type));
        Assert.Equal(new[] { UIBasicSprite.FillDirection.Vertical, UIBasicSprite.FillDirection.Vertical, UIBasicSprite.FillDirection.Horizontal },
            fills.Select(s => s.fillDirection));

        // The device info: the time now, the battery unknown (-1) on the label, its gauge left as it was.
        Assert.Contains(Get<UILabel>(panel, "Status/time").text, new[] { DateTime.Now.AddMinutes(-1), DateTime.Now }.Select(d => d.ToString("HH:mm")));
        Assert.Equal("-1%", Get<UILabel>(panel, "Status/level").text);
        Assert.Equal(1f, Get<UISprite>(panel, "Status/battery").fillAmount);

        // Lua shows the games; dragging from the middle to three quarters of the screen (320 of 1280 in the
        // root's units) fades the icons Lua gave to 0.75 and shifts them by 25; NGUI's drag end calls Lua back
        // and puts them back.
        Util.CallMethod("HallMainPanel", "ShowGames");
        GameObject games = panel.Find("Games").gameObject;
        UISprite g0 = Get<UISprite>(panel, "Games/g0"), g1 = Get<UISprite>(panel, "Games/g1");
        Mouse(640, true);
        UICamera.Press(games, new Vector2(640, 360));
        Mouse(960);
        UICamera.Drag(new Vector2(320, 0));
        Assert.Equal(0.75f, g0.alpha, 3);
        Assert.Equal(-175f, g0.transform.localPosition.x, 2);
        Assert.Equal(225f, g1.transform.localPosition.x, 2);
        UICamera.Release();
        Assert.Equal(1.0, Util.CallMethod("HallMainPanel", "Back")[0]);
        Assert.Equal((1f, -200f), (g0.alpha, g0.transform.localPosition.x));
        Mouse(960, false);
        Assert.Equal((1f, 200f), (g1.alpha, g1.transform.localPosition.x));
    }

    // Only a rightward drag moves the icons, by the pointer's own x in the root (not by how far it went); letting
    // the mouse go puts them back without calling Lua.
    [Fact]
    public void OnlyARightwardDragMovesTheIconsAndLettingGoRestoresThem()
    {
        Transform panel = Hall();
        Util.CallMethod("HallMainPanel", "ShowGames");
        UISprite g0 = Get<UISprite>(panel, "Games/g0");
        Mouse(960, true);
        Mouse(640);
        Assert.Equal((1f, -200f), (g0.alpha, g0.transform.localPosition.x));
        Mouse(1280);
        Assert.Equal(0.5f, g0.alpha, 3);
        Assert.Equal(-150f, g0.transform.localPosition.x, 2);
        Mouse(1280, false);
        Assert.Equal((1f, -200f), (g0.alpha, g0.transform.localPosition.x));
        Assert.Equal(0.0, Util.CallMethod("HallMainPanel", "Back")[0]);
    }

    // Disabled, the display stops swapping and the clip stops replaying; enabled again, both start over at once.
    [Fact]
    public void DisabledEffectsStopAndStartOverWhenEnabledAgain()
    {
        Transform panel = Hall();
        GameObject ads = panel.Find("Ads").gameObject, star = panel.Find("Star").gameObject;
        UI2DSprite sprite = star.GetComponent<UI2DSprite>();
        TestEngine.Step(70);
        ads.SetActive(false);
        star.SetActive(false);
        TestEngine.Step(100);
        Assert.Equal(("a1", "s2"), (Active(ads.transform), sprite.sprite2D.name));
        ads.SetActive(true);
        star.SetActive(true);
        Assert.Equal("", Active(ads.transform));
        TestEngine.Step();
        Assert.Equal(("a0", "s0"), (Active(ads.transform), sprite.sprite2D.name));
    }
}
