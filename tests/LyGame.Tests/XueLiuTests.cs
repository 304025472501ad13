using System;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

// J13 (MahJong.XueLiu, reached from Lua by reflection) and J14 (XLMahJong.Game, through its wrap): a
// XueLiu seat driven by Lua in the frame loop, and its ctrl calling the Lua manager the scene names.
public class XueLiuTests
{
    // ---- a seat laid out as both handlers' constructors find it ----

    static GameObject Node(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>A tile prefab: skin sprite and collider, the "value" face and the optional marks.</summary>
    static GameObject Tile(string name, Transform parent, float x = 0)
    {
        var go = Node(name, parent, typeof(UISprite), typeof(BoxCollider));
        go.transform.localPosition = new Vector3(x, 0, 0);
        foreach (string part in new[] { "value", "waitflag", "arrow", "huanflag" }) Node(part, go.transform, typeof(UISprite));
        Node("number", go.transform, typeof(UILabel));
        return go;
    }

    static Transform Seat()
    {
        var root = new GameObject("seat").transform;
        void Row(string name, int n, params Type[] c) { var row = Node(name, root, c).transform; for (int i = 0; i < n; i++) Tile(name + i, row, i * 80); }
        void Groups(string name, params string[] slots) { var row = Node(name, root).transform; for (int i = 0; i < 3; i++) { var g = Node(name + i, row).transform; foreach (string s in slots) Tile(s, g); } }
        Row("hand", 14); Row("mingpai", 14); Row("pool", 8); Row("hupai", 4); Row("huanpai", 3); Row("HPcompleta", 3);
        Row("tingpai", 4, typeof(UISprite)); Row("huapai", 4);
        Groups("angang", "left", "right", "top", "bot", "top2");
        Groups("gang", "left", "right", "bot");
        Tile("put", root);
        Node("tingcount", root, typeof(UILabel)); Node("HuanDirection", root, typeof(UILabel));
        string[] seats = { "position_last", "position_self", "position_next", "position_top" };
        for (int i = 0; i < 4; i++) Node(seats[i], root).transform.localPosition = new Vector3(100 * i - 300, 50 * i, 0);
        return root;
    }

    /// <summary>The shown tiles of a row: the face, "*" when greyed for the void suit, "#" when disabled.</summary>
    static string Shown(Transform row)
    {
        return string.Join(" ", Enumerable.Range(0, row.childCount).Select(row.GetChild).Where(t => t.gameObject.activeSelf).Select(t =>
        {
            float r = t.GetComponent<UISprite>().color.r;
            return t.Find("value").GetComponent<UISprite>().spriteName + (r == 0.62f ? "*" : r == 0.52f ? "#" : "");
        }));
    }

    static string Text(Transform t) { return t.GetComponent<UILabel>().text; }

    /// <summary>A ctrl of the given type over the cards, with a "shade", wired before its Awake as a prefab's is.</summary>
    static void Ctrl(Type ctrl, GameObject[] cards)
    {
        var host = new GameObject("ctrl");
        host.SetActive(false);
        var c = host.AddComponent(ctrl);
        ctrl.GetField("cards").SetValue(c, cards);
        ctrl.GetField("shade").SetValue(c, new GameObject("shade"));
        host.SetActive(true);
    }

    /// <summary>A fresh engine, the seat script in Lua with its manager under the given name, the scene open.</summary>
    static void Scene(string scene, string manager, int keep = 0)
    {
        LuaTests.Lua(("Seat.lua", Lua)).DoFile("Seat");
        Util.CallMethod("Seat", "Serve", manager, keep);
        Jalnetix.SceneManager.currenSceneName = scene;
    }

    // The Lua scene manager the ctrls and the pool call, and the seat script both sets run.
    const string Lua = @"
Mgr = { log = {} }
local function log(...) Mgr.log[#Mgr.log + 1] = table.concat({...}, ' ') end
function Mgr.OnPutCardOver(pos) Mgr.pool = pos end
function Mgr.OnSelectedCard(go, v) log('selected', go.name, v) end
function Mgr.OnSelectedCardOver(go, v) log('over', go.name, v) end
function Mgr.PutCard(v) log('put', v) return v ~= Mgr.keep end
function Mgr.Log() local s = table.concat(Mgr.log, ', ') Mgr.log = {} return s end
function Mgr.Pool() return Mgr.pool end

Seat = {}
local h
function Seat.Serve(name, keep) _G[name] = Mgr Mgr.keep = keep end
function Seat.Deal(ns, root)
  h = load('return ' .. ns .. '.XueLiuMahJongHandler')().New(root)
  h:SetMode(1) h:Reset()
  h:SetValues(string.char(11, 19, 1, 23, 12, 2, 20, 3, 23, 5, 21, 23, 5, 9))
  h:SetXueZhanQueType(2, true)
end
function Seat.Swap()
  h:HuanPaiSelect(1, 2, 19)
  local mixed = h:CompareHuanPaiValues(1, 0)
  h:RevertHuanPai(string.char(1, 2, 19))
  h:HuanPaiSelect(19, 20, 21)
  local same = h:CompareHuanPaiValues(1, 0)
  h:ShowOwnHPcompleta() h:SetUserHuanDirection(0) h:AnimationHuanPai(0, 2)
  return mixed, same
end
function Seat.Receive()
  h:RevertHuanPai(string.char(6, 7, 8))
  h:AddToWaitTingPais(11) h:AddToTingPais(11, 4, 3, 1) h:AddToTingPais(11, 7, 2, 1) h:AddToTingPais(11, 14, 1, 1) h:AddToTingPais(11, 17, 1, 1)
  h:OnPressMJOrTingBtn(11, true)
end
function Seat.Win()
  h:SubTingValuesOnHu(4) h:SetUersHuPaiValues(4, true, 1) h:OnPressMJOrTingBtn(11, true)
end
function Seat.Play(f1, f2, s1, s2)
  h:ResetDiference()
  h:AddHuaPaiList(0x25, f1) h:AddHuaPaiList(0x23, f2) h:AddSafeList(5, s1) h:AddSafeList(0x13, s2) h:AddSafeValue()
  h:SetOutHua(string.char(0x25, 0x23), 0x1C, true)
  h:OutCard(9) h:AddToPool(9)
  return h.GetHuaPaiList.Count
end
function Seat.Open()
  h:SetPeng(5, 1) h:SetAnGang(23) h:DisplayAnGang() h:RefreshHandleCards()
  h:SetMingPaiByLuatable({1, 2, 3, 6, 7, 8, 11, 12, 9}) h:DisplayMingPai() h:SetActiveMingPai()
end
";

    /// <summary>Lua deals, swaps, hints, wins, plays, taps and opens the hand on a seat of the set in ns.</summary>
    static void PlaySeat(string ns, Type tile, Type ctrl)
    {
        Scene("XueZhanMJ", "XueZhanMJManager");
        var seat = Seat();
        Transform hand = seat.Find("hand"), huan = seat.Find("huanpai"), ting = seat.Find("tingpai");
        TestEngine.Step();

        // Dealt and sorted with the void suit (tong, 10..18) last before the drawn tile, greyed.
        Util.CallMethod("Seat", "Deal", ns, seat);
        Assert.Equal("1 2 3 5 5 19 20 21 23 23 23 11* 12* 9", Shown(hand));

        // A mixed-suit choice is refused and cleared; three of one suit are taken, sent and received.
        Assert.Equal(new object[] { false, true }, Util.CallMethod("Seat", "Swap"));
        Assert.Equal("19 20 21", Shown(huan));
        Assert.Equal("19 20 21", Shown(seat.Find("HPcompleta")));
        Assert.Equal("顺时针", Text(seat.Find("HuanDirection")));
        Assert.Equal("1 2 3 5 5 9 11* 12* 23 23 23", Shown(hand));
        TestEngine.Step(50);
        Assert.Equal(seat.Find("position_last").localPosition, huan.localPosition);
        Assert.Equal(270f, huan.localEulerAngles.z, 2);

        // Three tiles received; the ready hand shows each winning tile, centred, with its count and the total.
        Util.CallMethod("Seat", "Receive");
        Assert.Equal("1 2 3 5 5 6 7 8 9 23 23 23 11* 12*", Shown(hand));
        Assert.Equal("4 7 14 17", Shown(ting));
        Assert.Equal(new[] { "剩3张", "剩2张", "共7张" }, new[] { Text(ting.GetChild(0).Find("number")), Text(ting.GetChild(1).Find("number")), Text(seat.Find("tingcount")) });
        Assert.Equal(520, ting.GetComponent<UISprite>().width);
        Assert.Equal(new[] { -150f, -50f, 50f, 150f }, Enumerable.Range(0, 4).Select(i => ting.GetChild(i).localPosition.x));

        // A win on 4: shown with its arrow, one 4 fewer left in its hint, the hand locked but the drawn slot.
        Util.CallMethod("Seat", "Win");
        Assert.Equal("4", Shown(seat.Find("hupai")));
        Assert.Equal(90f, seat.Find("hupai").GetChild(0).Find("arrow").localEulerAngles.z, 2);
        Assert.Equal("4 7 14 17", Shown(ting));
        Assert.Equal(new[] { "剩2张", "共6张" }, new[] { Text(ting.GetChild(0).Find("number")), Text(seat.Find("tingcount")) });
        Assert.Equal("1# 2# 3# 5# 5# 6# 7# 8# 9# 23# 23# 23# 11# 12*", Shown(hand));
        Assert.False(hand.GetChild(0).GetComponent<BoxCollider>().enabled);

        // Flowers (also in the flower row) and safe tiles; the played tile goes to the pool and Lua gets the slot's position.
        var extra = new GameObject("extra").transform;
        var tiles = Enumerable.Range(0, 4).Select(i => (object)Tile("t" + i, extra).AddComponent(tile)).ToArray();
        Assert.Equal(2.0, Util.CallMethod("Seat", "Play", tiles)[0]);
        Assert.Equal("37 35 5 19", Shown(extra));
        Assert.Equal("35 37", Shown(seat.Find("huapai")));
        Assert.False(ting.gameObject.activeSelf);
        Assert.Equal("1 2 3 5 5 6 7 8 23 23 23 11* 12*", Shown(hand));
        Assert.Equal("9", seat.Find("put/value").GetComponent<UISprite>().spriteName);
        Assert.Equal("9", Shown(seat.Find("pool")));
        Assert.Equal(seat.Find("pool").GetChild(0).position, Util.CallMethod("Mgr", "Pool")[0]);

        // The ctrl: a tap raises a tile, a second tap plays it, a long drag plays, the shade cancels.
        Ctrl(ctrl, Enumerable.Range(0, 14).Select(i => hand.GetChild(i).gameObject).ToArray());
        GameObject card0 = hand.GetChild(0).gameObject, card1 = hand.GetChild(1).gameObject, card2 = hand.GetChild(2).gameObject;
        UICamera.Click(card0);
        Assert.Equal(60f, card0.transform.localPosition.y);
        UICamera.Click(card0);
        UICamera.Press(card1, Vector2.zero); UICamera.Drag(new Vector2(0, 150)); UICamera.Release();
        UICamera.Click(card2); UICamera.Click(GameObject.Find("shade"));
        Assert.Equal("selected hand0 1, put 1, put 2, selected hand2 3, over hand2 3", Util.CallMethod("Mgr", "Log")[0]);
        Assert.False(card0.activeSelf || card1.activeSelf);
        Assert.Equal(new Vector3(80, 0, 0), card1.transform.localPosition);
        Assert.Equal(new Vector3(160, 0, 0), card2.transform.localPosition);

        // Melds and the open hand.
        Util.CallMethod("Seat", "Open");
        Assert.Equal("5 5 5", Shown(seat.Find("gang/gang0")));
        Assert.Equal(90f, seat.Find("gang/gang0/left/arrow").localEulerAngles.z, 2);
        Assert.Equal("23", seat.Find("angang/angang1/top2/value").GetComponent<UISprite>().spriteName);
        Assert.False(seat.Find("angang/angang1/top").gameObject.activeSelf);
        Assert.Equal("", Shown(hand));
        Assert.Equal("1 2 3 6 7 8 11 12 9", Shown(seat.Find("mingpai")));
        Assert.True(seat.Find("mingpai").gameObject.activeSelf);
    }

    [Fact]
    public void J13_LuaPlaysAXueLiuSeatByReflectionAndTheCtrlCallsTheSceneManager()
    {
        PlaySeat("MahJong.XueLiu", typeof(MahJong.XueLiu.XueLiuMahJong), typeof(MahJong.XueLiu.XueLiuMahJongCtrl));
    }

    [Fact]
    public void J14_LuaPlaysAnXLSeatThroughTheWrapAndTheCtrlCallsTheSceneManager()
    {
        PlaySeat("XLMahJong.Game", typeof(XLMahJong.Game.XueLiuMahJong), typeof(XLMahJong.Game.XueLiuMahJongCtrl));
    }

    // XueZhan sorts the void suit (here wan, 1..9) behind the rest, before the drawn tile unless all
    // are sorted, and greys it, the drawn tile too; in another scene the void suit only sorts.
    [Fact]
    public void VoidSuitSortsLastBeforeTheDrawnTileAndOnlyInAXueZhanScene()
    {
        TestEngine.Reset();
        byte[] dealt = { 25, 1, 19, 2, 3, 21, 22, 23, 24, 26, 27, 27, 5, 4 };
        Jalnetix.SceneManager.currenSceneName = "XueZhanMJ";
        var seat = Seat();
        var h = new XLMahJong.Game.XueLiuMahJongHandler(seat);
        h.SetMode(1);
        h.SetValues(dealt);
        h.SetXueZhanQueType(1, true);
        Assert.Equal("19 21 22 23 24 25 26 27 27 1* 2* 3* 5* 4*", Shown(seat.Find("hand")));
        h.SortHandleValues(true);
        h.RefreshHandleCards();
        Assert.Equal("19 21 22 23 24 25 26 27 27 1* 2* 3* 4* 5*", Shown(seat.Find("hand")));

        Jalnetix.SceneManager.currenSceneName = "XueLiuMJ";
        seat = Seat();
        h = new XLMahJong.Game.XueLiuMahJongHandler(seat);
        h.SetMode(1);
        h.SetValues(dealt);
        h.SetXueZhanQueType(1, true);
        Assert.Equal("1 2 3 5 19 21 22 23 24 25 26 27 27 4", Shown(seat.Find("hand")));
    }

    // The swap takes three tiles of one suit (wan, tong or tiao); a mixed pick, an honour or fewer
    // than three is refused and cleared; round 2 at step 1 passes unchecked.
    [Fact]
    public void TheSwapTakesThreeTilesOfOneSuitOnly()
    {
        TestEngine.Reset();
        var seat = Seat();
        var h = new MahJong.XueLiu.XueLiuMahJongHandler(seat);
        bool Pick(params byte[] v) { h.HuanPaiSelectNew(v, true); return h.CompareHuanPaiValues(1, 0); }
        Assert.True(Pick(1, 5, 9));
        Assert.True(Pick(10, 14, 18));
        Assert.True(Pick(19, 23, 27));
        Assert.Equal("19 23 27", Shown(seat.Find("huanpai")));
        Assert.False(Pick(8, 9, 10));
        Assert.Equal(new byte[3], h.GetSelectHuanPai());
        Assert.Equal("", Shown(seat.Find("huanpai")));
        Assert.False(Pick(26, 27, 28));
        Assert.False(Pick(1, 2));
        Assert.True(h.CompareHuanPaiValues(2, 1));
    }

    // RefreshHandle shifts the hand one slot left and shows the new tile last; each void-suit grey
    // moves with its tile (GetXueZhanState).
    [Fact]
    public void RefreshHandleShiftsTheHandAndItsGreys()
    {
        TestEngine.Reset();
        Jalnetix.SceneManager.currenSceneName = "XueZhanMJ";
        var seat = Seat();
        var h = new XLMahJong.Game.XueLiuMahJongHandler(seat);
        h.SetMode(1);
        h.SetValues(new byte[] { 10, 1, 2, 3, 4, 5, 6, 7, 8, 9, 19, 20, 11, 21 });
        h.SetXueZhanQueType(2, true);
        Assert.Equal("1 2 3 4 5 6 7 8 9 19 20 10* 11* 21", Shown(seat.Find("hand")));
        h.RefreshHandle(22);
        Assert.Equal("2 3 4 5 6 7 8 9 19 20 10* 11* 21 22", Shown(seat.Find("hand")));
    }

    // In a XueLiuMJ scene the ctrl calls XueLiuMJManager: a tap on another tile moves the selection, a
    // play Lua refuses keeps the tile, a short drag snaps back without playing.
    [Fact]
    public void TheCtrlMovesTheSelectionKeepsARefusedTileAndSnapsBackAShortDrag()
    {
        Scene("XueLiuMJ", "XueLiuMJManager", 2);
        var row = new GameObject("row").transform;
        var cards = Enumerable.Range(0, 3).Select(i => Tile("c" + i, row, i * 80)).ToArray();
        for (int i = 0; i < 3; i++) cards[i].AddComponent<MahJong.XueLiu.XueLiuMahJong>().SetValue((byte)(i + 1));
        Ctrl(typeof(MahJong.XueLiu.XueLiuMahJongCtrl), cards);
        UICamera.Click(cards[0]);
        UICamera.Click(cards[1]);
        Assert.Equal(new[] { 0f, 60f }, new[] { cards[0].transform.localPosition.y, cards[1].transform.localPosition.y });
        UICamera.Click(cards[1]);
        UICamera.Press(cards[2], Vector2.zero); UICamera.Drag(new Vector2(0, 50)); UICamera.Release();
        Assert.Equal("selected c0 1, selected c1 2, put 2", Util.CallMethod("Mgr", "Log")[0]);
        Assert.True(cards[1].activeSelf && cards[2].activeSelf);
        Assert.Equal(new Vector3(80, 0, 0), cards[1].transform.localPosition);
        Assert.Equal(new Vector3(160, 0, 0), cards[2].transform.localPosition);
    }

    // The pool leaves flowers out when set; a tile past the last slot overwrites it (Lua gets that
    // slot's position); RemovePool takes the last tile back.
    [Fact]
    public void ThePoolDropsFlowersAndOverwritesItsLastSlotWhenFull()
    {
        Scene("XueZhanMJ", "XueZhanMJManager");
        var seat = Seat();
        var h = new MahJong.XueLiu.XueLiuMahJongHandler(seat);
        Transform pool = seat.Find("pool");
        h.SetPool(new byte[] { 1, 0x23, 0x24, 2, 3, 4, 5, 6 });
        Assert.Equal("1 2 3 4 5 6", Shown(pool));
        h.AddToPool(7);
        h.AddToPool(8);
        h.AddToPool(9);
        Assert.Equal("1 2 3 4 5 6 7 9", Shown(pool));
        Assert.Equal(pool.GetChild(7).position, Util.CallMethod("Mgr", "Pool")[0]);
        h.RemovePool();
        Assert.Equal("1 2 3 4 5 6 7", Shown(pool));
    }
}
