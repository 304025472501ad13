using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using MahJong.Normal;
using UnityEngine;
using Xunit;

// J12: the Normal (WZMJ) seat, MahJongHandler, driven from Lua; WZMJMahJongCtrl turns taps and drags on its hand into
// Lua callbacks.
public class WZMJTests
{
    // A seat as MahJongHandler's constructor expects: "hand", "mingpai" and "pool" rows of 17 tiles, "angang" and
    // "gang" rows of 5 groups, "put"; each tile a sprite with "value" and "flag" sprites and a box collider. Beside
    // it the WZMJMahJongCtrl over the hand tiles and its shade, awoken once the handler has made the tiles.
    static (Transform seat, WZMJMahJongCtrl ctrl) Seat()
    {
        Transform seat = new GameObject("seat").transform;
        seat.localPosition = new Vector3(0, -300, 0);
        GameObject Add(string name, Transform parent, bool tile)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<UISprite>();
            if (tile) { Add("value", go.transform, false); Add("flag", go.transform, false); go.AddComponent<BoxCollider>(); }
            return go;
        }
        foreach (string part in new[] { "hand", "mingpai", "pool" })
        {
            Transform row = Add(part, seat, false).transform;
            for (int i = 0; i < 17; i++) Add("t" + i, row, true).transform.localPosition = new Vector3(80 * i, 0, 0);
        }
        foreach (string part in new[] { "angang", "gang" })
        {
            Transform row = Add(part, seat, false).transform;
            for (int i = 0; i < 5; i++)
            {
                Transform g = Add("g" + i, row, false).transform;
                foreach (string slot in part == "gang" ? new[] { "leftTip", "rightTip", "left", "right", "bot", "top" } : new[] { "left", "right", "bot", "top", "top2" }) Add(slot, g, true);
            }
        }
        Add("put", seat, true);
        var go = new GameObject("ctrl");
        go.SetActive(false);
        var ctrl = go.AddComponent<WZMJMahJongCtrl>();
        ctrl.cards = new GameObject[17];
        for (int i = 0; i < 17; i++) ctrl.cards[i] = seat.Find("hand").GetChild(i).gameObject;
        ctrl.shade = Add("shade", go.transform, false);
        return (seat, ctrl);
    }

    // The faces of the active tiles under row, in order ("" for a face-down tile).
    static string Faces(Transform seat, string row)
    {
        Transform t = seat.Find(row);
        var faces = new List<string>();
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) faces.Add(Face(t.GetChild(i)));
        return string.Join(",", faces);
    }

    static string Face(Transform tile) { return tile.Find("value").GetComponent<UISprite>().spriteName; }

    static GameObject Tile(Transform seat, string path) { return seat.Find(path).gameObject; }

    // The game's Lua side: 53 is the wildcard; a played tile goes to the middle for half a second and into the pool.
    const string Manager = @"
WZMJManager = { log = '' }
local function log(s, v) WZMJManager.log = WZMJManager.log .. ' ' .. s .. ' ' .. v end
function WZMJManager.OnPutCardOver(pos) WZMJManager.over = pos end
function WZMJManager.AutoPutCard(v) log('auto', v) end
function WZMJManager.Init(seat, ctrl)
  MahJong.Normal.MJValue.caiShen = 53
  local h = MahJong.Normal.MahJongHandler.New(seat)
  h:SetMode(1)
  ctrl.onSelected = function(go, v) log('sel', v) end
  ctrl.onSelectedOver = function(go, v) log('over', v) end
  ctrl.onPutCard = function(go, v) log('put', v) h:OutCard(v, 0.5) h:AddToPool(v) end
  WZMJManager.h = h
  return h
end
function WZMJManager.Count()
  local h = WZMJManager.h
  h:SetHandleCount(13) h:AddHandleValue(0) h:RemoveHandleValue(0, 0) h:RefreshHandleCards()
  return h.count
end
function WZMJManager.Deal(values) local h = WZMJManager.h h:SetValues(values) h:SortHandleValues(true) h:RefreshHandleCards() end
function WZMJManager.Draw(v) local h = WZMJManager.h h:AddHandleValue(v) h:SortHandleValues(false) h:RefreshHandleCards() end
function WZMJManager.Melds()
  local h = WZMJManager.h
  h:SetChi(1, 2, 3, 1) h:SetPeng(5, 2) h:SetGang(7, 3) h:SetAnGang(9) h:RefreshHandleCards()
end
function WZMJManager.BuGang(v) local h = WZMJManager.h h:SetBuGang(v) h:DisplayAnGang() h:RefreshHandleCards() end
function WZMJManager.Open() local h = WZMJManager.h h:SetMingPaiByLuatable({33, 0, 53, 49}) h:DisplayMingPai() return h:SetHuCard(21) end
function WZMJManager.Auto() WZMJManager.h:AutoOut() end
function WZMJManager.Result() return WZMJManager.log, WZMJManager.over end
";

    static (Transform seat, WZMJMahJongCtrl ctrl, MahJongHandler h) Start()
    {
        LuaTests.Lua(("WZMJManager.lua", Manager)).DoFile("WZMJManager");
        var (seat, ctrl) = Seat();
        var h = (MahJongHandler)Util.CallMethod("WZMJManager", "Init", seat, ctrl)[0];
        ctrl.gameObject.SetActive(true);
        TestEngine.Step();
        return (seat, ctrl, h);
    }

    [Fact]
    public void LuaDealsMeldsAndPlaysASeatThatTapsAndDragsPlayThroughLua()
    {
        var (seat, ctrl, h) = Start();
        // By count: face-down tiles, right-aligned with the draw slot left free.
        Assert.Equal(12.0, Util.CallMethod("WZMJManager", "Count")[0]);
        Assert.Equal(string.Join(",", Enumerable.Repeat("255", 12)), Faces(seat, "hand"));
        Assert.True(Tile(seat, "hand/t15").activeSelf);
        Assert.False(Tile(seat, "hand/t16").activeSelf);

        // By values: the wildcard (flagged) first, the draw slot free; a drawn tile stays last.
        Util.CallMethod("WZMJManager", "Deal", new byte[] { 33, 9, 2, 0, 5, 53, 7, 9, 3, 5, 7, 18, 9, 5, 49, 7, 9 });
        Assert.Equal("53,2,3,5,5,5,7,7,7,9,9,9,9,18,33,49", Faces(seat, "hand"));
        Assert.False(Tile(seat, "hand/t16").activeSelf);
        Assert.True(Tile(seat, "hand/t0/flag").activeSelf);
        Assert.False(Tile(seat, "hand/t1/flag").activeSelf);
        Util.CallMethod("WZMJManager", "Draw", 21);
        Assert.Equal("53,2,3,5,5,5,7,7,7,9,9,9,9,18,33,49,21", Faces(seat, "hand"));

        // A tap raises the tile, a second tap plays it: shown in the middle, then hidden; into the pool.
        UICamera.Click(Tile(seat, "hand/t13"));
        Assert.Equal(60f, seat.Find("hand/t13").localPosition.y);
        UICamera.Click(Tile(seat, "hand/t13"));
        Assert.Equal(0f, seat.Find("hand/t13").localPosition.y);
        Assert.Equal("53,2,3,5,5,5,7,7,7,9,9,9,9,21,33,49", Faces(seat, "hand"));
        Assert.Equal("18", Faces(seat, "pool"));
        Assert.Equal(seat.Find("pool/t0").position, (Vector3)Util.CallMethod("WZMJManager", "Result")[1]);
        TestEngine.Step(10);
        Assert.Equal("18", Face(seat.Find("put")));
        Assert.True(Tile(seat, "put").activeSelf);
        TestEngine.Step(10);
        Assert.False(Tile(seat, "put").activeSelf);

        // A tap on the shade puts the raised tile back; a long drag plays a tile.
        UICamera.Click(Tile(seat, "hand/t14"));
        UICamera.Click(ctrl.shade);
        Assert.Equal(0f, seat.Find("hand/t14").localPosition.y);
        UICamera.Press(Tile(seat, "hand/t13"), Vector2.zero);
        UICamera.Drag(new Vector2(0, 150));
        UICamera.Release();
        Assert.Equal(new Vector3(80 * 13, 0, 0), seat.Find("hand/t13").localPosition);
        Assert.Equal("18,21", Faces(seat, "pool"));
        Assert.Equal("21", Face(seat.Find("put")));

        // Chi (from the left), peng (from the right), gang (across), a hidden kong, then an added kong and the
        // hidden one shown.
        Util.CallMethod("WZMJManager", "Melds");
        Assert.Equal("1,3,2", Faces(seat, "gang/g0"));
        Assert.Equal("5,5,5", Faces(seat, "gang/g1"));
        Assert.Equal("7,7,7,7", Faces(seat, "gang/g2"));
        Assert.Equal(",,,", Faces(seat, "angang/g3"));
        Assert.Equal("53,5,33,49", Faces(seat, "hand"));
        Util.CallMethod("WZMJManager", "BuGang", 5);
        Assert.Equal("5,5,5,5", Faces(seat, "gang/g1"));
        Assert.Equal(",,,9", Faces(seat, "angang/g3"));
        Assert.Equal("53,33,49", Faces(seat, "hand"));

        // Auto-play picks the single honour above 30 nearest the right end.
        Util.CallMethod("WZMJManager", "Auto");
        Assert.Equal(" sel 18 put 18 sel 33 over 33 put 21 auto 33", Util.CallMethod("WZMJManager", "Result")[0]);

        // The open hand from a Lua table, sorted, with the win tile in the last slot.
        var hu = (Vector3)Util.CallMethod("WZMJManager", "Open")[0];
        Assert.Equal("", Faces(seat, "hand"));
        Assert.Equal("53,33,49,21", Faces(seat, "mingpai"));
        Assert.Equal(seat.Find("mingpai/t16").position, hu);
    }

    // Wildcards sort first; a baiBan tile sorts at the wildcard's own value, not at its own.
    [Fact]
    public void WildcardsSortFirstAndABaiBanSortsAtTheWildcardsValue()
    {
        MJValue.caiShen = 53;
        MJValue.baiBan = 67;
        var values = new List<MJValue> { new MJValue(67), new MJValue(55), new MJValue(53), new MJValue(1), new MJValue(53) };
        values.Sort();
        MJValue.baiBan = 0;
        Assert.Equal(new byte[] { 53, 53, 1, 67, 55 }, values.Select(v => v.value));
    }

    // A drag no longer than cardDragDis only drops the tile back; a tap on another tile moves the raised one; the
    // shade with nothing raised calls nothing.
    [Fact]
    public void AShortDragOrATapOnAnotherTileDoesNotPlay()
    {
        var (seat, ctrl, _) = Start();
        Util.CallMethod("WZMJManager", "Deal", new byte[] { 1, 2, 3, 4 });
        UICamera.Press(Tile(seat, "hand/t15"), Vector2.zero);
        UICamera.Drag(new Vector2(0, 90));
        UICamera.Release();
        Assert.Equal(new Vector3(80 * 15, 0, 0), seat.Find("hand/t15").localPosition);
        UICamera.Click(Tile(seat, "hand/t15"));
        UICamera.Click(Tile(seat, "hand/t14"));
        Assert.Equal(0f, seat.Find("hand/t15").localPosition.y);
        Assert.Equal(60f, seat.Find("hand/t14").localPosition.y);
        UICamera.Click(ctrl.shade);
        UICamera.Click(ctrl.shade);
        Assert.Equal(" sel 4 sel 3 over 3", Util.CallMethod("WZMJManager", "Result")[0]);
        Assert.Equal("1,2,3,4", Faces(seat, "hand"));
    }

    // With no single tile above 30, auto-play takes the rightmost tile that is not the wildcard.
    [Fact]
    public void WithoutASingleHonourAutoPlayTakesTheRightmostTileButNotTheWildcard()
    {
        Start();
        Util.CallMethod("WZMJManager", "Deal", new byte[] { 49, 5, 12, 49 });
        Util.CallMethod("WZMJManager", "Draw", 53);
        Util.CallMethod("WZMJManager", "Auto");
        Assert.Equal(" auto 49", Util.CallMethod("WZMJManager", "Result")[0]);
    }
}
