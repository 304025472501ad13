using System;
using System.Linq;
using HZMahJong.Game;
using LuaFramework;
using SelneZa.HuaPai;
using UnityEngine;
using Xunit;

// J11: the HZ seat (MahJongHandler) with its hand in nine HuaPaiContainer columns of HuaPaiDragDropItem tiles.
public class HZMahJongTests
{
    // A seat as OnInit and HuaPaiContainer expect: "hand" (the handler, nine columns with their indexes, the
    // last one carrying the draw tween), "mingpai" (nine columns), "pool", "gang" (groups of left/bot/right/
    // top/top2), "put", each tile a sprite with a "value" sprite; "table" takes drops outside the columns.
    // The tile prefab has its "value" and "flag" sprites.
    static MahJongHandler Seat()
    {
        Transform seat = new GameObject("seat").transform;
        GameObject Add(string name, Transform parent, bool face, params Type[] more)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<UISprite>();
            if (face) Add("value", go.transform, false);
            foreach (Type t in more) go.AddComponent(t);
            return go;
        }
        foreach (string part in new[] { "hand", "mingpai" })
        {
            Transform cols = Add(part, seat, false).transform;
            for (int k = 0; k < 9; k++)
            {
                GameObject c = Add("c" + k, cols, false, typeof(BoxCollider), typeof(HuaPaiContainer));
                c.tag = "Container";
                c.transform.localPosition = new Vector3(100 * k, 0, 0);
                c.GetComponent<HuaPaiContainer>().index = (byte)k;
            }
        }
        var tween = seat.Find("hand/c8").gameObject.AddComponent<TweenPosition>();
        tween.from = new Vector3(800, 200, 0);
        tween.to = new Vector3(800, 0, 0);
        tween.duration = 0.5f;
        tween.enabled = false;
        Transform pool = Add("pool", seat, false).transform, gang = Add("gang", seat, false).transform;
        for (int i = 0; i < 6; i++)
        {
            Add("p" + i, pool, true);
            Transform g = Add("g" + i, gang, false).transform;
            foreach (string slot in new[] { "left", "bot", "right", "top", "top2" }) Add(slot, g, true);
        }
        Add("put", seat, true);
        Add("table", seat, false, typeof(BoxCollider));

        var tile = GameObject.NewPrefab("tile");
        tile.tag = "Item";
        tile.AddComponent<UISprite>();
        tile.AddComponent<BoxCollider>();
        tile.AddComponent<HuaPaiDragDropItem>();
        GameObject.NewPrefab("value", tile.transform).AddComponent<UISprite>().depth = 1;
        GameObject flag = GameObject.NewPrefab("flag", tile.transform);
        flag.AddComponent<UISprite>();
        flag.SetActive(false);

        var handler = seat.Find("hand").gameObject.AddComponent<MahJongHandler>();
        handler.prefab = tile;
        handler.OnInit(seat);
        return handler;
    }

    // Lua's deal of (value, -, column) triples, laid out in normal mode.
    static void Deal(MahJongHandler h, params byte[] triples)
    {
        h.SetMode(1);
        h.Reset();
        h.SetValues(triples);
        h.SortHandleValues(true);
        h.RefreshHandleCards();
        TestEngine.Step();
    }

    static string Faces(MahJongHandler h, int column)
    {
        return string.Join(",", h.mHandList[column].GetContainerChilds().Select(t => t.transform.Find("value").GetComponent<UISprite>().spriteName));
    }

    static HuaPaiDragDropItem Tile(MahJongHandler h, int column, int value)
    {
        return h.mHandList[column].GetContainerChilds().First(t => t.data.value == value);
    }

    // The pointer presses the tile, moves it and lets it go over target (NGUI's press, drag and release).
    static void DragTo(HuaPaiDragDropItem tile, GameObject target)
    {
        UICamera.Press(tile.gameObject, Vector2.zero);
        UICamera.Drag(new Vector2(30, 40));
        UICamera.hoveredObject = target;
        UICamera.Release();
        TestEngine.Step();
    }

    static GameObject Part(MahJongHandler h, string path)
    {
        return h.transform.parent.Find(path).gameObject;
    }

    // Lua's side of the seat: deal (value, -, column triples), draw, play.
    const string SeatLua = @"
HZSeat = {}
function HZSeat.Deal(h)
    h:SetMode(1) h:Reset()
    h:SetValues({13,0,0, 12,0,0, 11,0,0, 16,0,1, 15,0,1, 14,0,1, 3,0,3, 24,0,3, 2,0,4, 4,0,4, 6,0,4, 28,0,5, 5,0,6, 7,0,6})
    h:SortHandleValues(true) h:RefreshHandleCards()
end
function HZSeat.Draw(h, v) h:AddHandleValue(v) h:SortHandleValues(false) h:RefreshHandleCards() h:PlayPickAnimation() end
function HZSeat.Play(h, v) h:OutCard(v) h:AddToPool(h:HideOutCard()) end
";

    [Fact]
    public void DealtTilesLieInTheirColumnsAndADraggedTileMovesToAnotherColumnOrIsPlayed()
    {
        LuaTests.Lua(("HZSeat.lua", SeatLua)).DoFile("HZSeat");
        MahJongHandler h = Seat();
        Util.CallMethod("HZSeat", "Deal", h);
        TestEngine.Step();
        Assert.Equal(new[] { "13,12,11", "16,15,14", "", "3,24", "2,4,6", "28", "5,7", "", "" }, Enumerable.Range(0, 9).Select(k => Faces(h, k)));
        Assert.Equal(14, h.count);

        // A drawn 4 shows in column 8, which slides in; its pick column is column 4, which holds a 4.
        Util.CallMethod("HZSeat", "Draw", h, 4);
        TestEngine.Step(20);
        Assert.Equal("4", Faces(h, 8));
        Assert.Equal(new Vector3(800, 0, 0), h.mHandList[8].transform.localPosition);
        Assert.Equal(15, h.count);

        // 6 dragged from column 4 onto column 6: both columns re-sort and lay their tiles out again.
        DragTo(Tile(h, 4, 6), h.mHandList[6].gameObject);
        Assert.Equal("2,4", Faces(h, 4));
        Assert.Equal("5,6,7", Faces(h, 6));
        Assert.Equal(new[] { 120f, 173.25f, 226.5f }, h.mHandList[6].GetContainerChilds().Select(t => t.transform.localPosition.y));
        Assert.All(h.mHandList[6].GetContainerChilds(), t => Assert.Equal(h.mHandList[6].transform, t.transform.parent));

        // 3 dropped on the table: the table's drop listener (Lua's, in the game) takes its value, and once the
        // drop is over Lua plays it to the pool; the drawn 4 joins column 4.
        GameObject table = Part(h, "table");
        byte played = 0;
        UIEventListener.Get(table).onDrop = (go, dropped) => played = dropped.GetComponent<HuaPaiDragDropItem>().data.value;
        DragTo(Tile(h, 3, 3), table);
        Util.CallMethod("HZSeat", "Play", h, played);
        TestEngine.Step();
        Assert.Equal(new[] { "13,12,11", "16,15,14", "", "24", "2,4,4", "28", "5,6,7", "", "" }, Enumerable.Range(0, 9).Select(k => Faces(h, k)));
        GameObject pool0 = Part(h, "pool/p0");
        Assert.True(pool0.activeSelf);
        Assert.Equal("3", pool0.transform.Find("value").GetComponent<UISprite>().spriteName);
        Assert.Equal(14, h.mHandList.Sum(c => c.transform.childCount));
        Assert.Equal(14, h.count);

        // A new deal counts only its own tiles.
        Util.CallMethod("HZSeat", "Deal", h);
        Assert.Equal(14, h.count);
    }

    // A drop the columns refuse (a full column, a tile of a full column, the tile's own column) or a play Lua
    // does not take puts the tile back where the drag began, at full alpha, with both columns unchanged.
    [Fact]
    public void ARefusedDropSnapsTheTileBack()
    {
        TestEngine.Reset();
        MahJongHandler h = Seat();
        Deal(h, 1, 0, 0, 2, 0, 0, 3, 0, 0, 4, 0, 0, 5, 0, 0, 6, 0, 0, 7, 0, 0, 8, 0, 0, 9, 0, 1);
        HuaPaiDragDropItem nine = Tile(h, 1, 9);
        Vector3 start = nine.transform.localPosition;
        foreach (GameObject target in new[] { h.mHandList[0].gameObject, Tile(h, 0, 5).gameObject, h.mHandList[1].gameObject, Part(h, "table") })
        {
            DragTo(nine, target);
            Assert.Equal(start, nine.transform.localPosition);
            Assert.Equal(1f, nine.transform.Find("value").GetComponent<UISprite>().alpha);
            Assert.Equal("1,2,3,4,5,6,7,8", Faces(h, 0));
            Assert.Equal("9", Faces(h, 1));
        }
        Assert.Equal(9, h.count);
    }

    // Dropped on a tile of another column, the drawn tile joins that column, which re-sorts by rewriting faces:
    // the marker Lua put on the drawn tile goes to the tile now showing its value, and the moved view is no
    // longer one of column 8's, so the next draw does not destroy it.
    [Fact]
    public void ADrawnTileDroppedOnATileOfAnotherColumnJoinsItWithItsMarker()
    {
        TestEngine.Reset();
        MahJongHandler h = Seat();
        Deal(h, 2, 0, 0, 4, 0, 0, 9, 0, 1);
        h.AddHandleValue(3);
        h.SortHandleValues(false);
        HuaPaiDragDropItem drawn = Tile(h, 8, 3);
        drawn.transform.Find("flag").gameObject.SetActive(true);
        DragTo(drawn, Tile(h, 1, 9).gameObject);
        Assert.Equal("3,9", Faces(h, 1));
        Assert.Equal("", Faces(h, 8));
        Assert.Equal(new[] { true, false }, h.mHandList[1].GetContainerChilds().Select(t => t.transform.Find("flag").gameObject.activeSelf));
        h.AddHandleValue(5);
        h.SortHandleValues(false);
        TestEngine.Step();
        Assert.Equal("3,9", Faces(h, 1));
        Assert.Equal(2, h.mHandList[1].transform.childCount);
    }

    // A drawn tile waits in column 8; when another tile is played it joins the column of its nearest kin (the
    // same value, else within 1, else within 2: a drawn 4 goes to the 2). With no kin it stays in column 8, and
    // played itself it just leaves.
    [Fact]
    public void ADrawnTileJoinsTheColumnOfItsNearestKinWhenAnotherTileIsPlayed()
    {
        TestEngine.Reset();
        MahJongHandler h = Seat();
        Deal(h, 2, 0, 0, 9, 0, 1, 13, 0, 2, 14, 0, 3);
        h.AddHandleValue(4);
        h.SortHandleValues(false);
        DragTo(Tile(h, 2, 13), Part(h, "table"));
        h.OutCard(13);
        h.AddHandleValue(17);
        h.SortHandleValues(false);
        DragTo(Tile(h, 3, 14), Part(h, "table"));
        h.OutCard(14);
        Assert.Equal(new[] { "2,4", "9", "", "", "", "", "", "", "17" }, Enumerable.Range(0, 9).Select(k => Faces(h, k)));
        DragTo(Tile(h, 8, 17), Part(h, "table"));
        h.OutCard(17);
        Assert.Equal(new[] { "2,4", "9", "", "", "", "", "", "", "" }, Enumerable.Range(0, 9).Select(k => Faces(h, k)));
    }

    static string Group(MahJongHandler h, int i)
    {
        Transform g = h.transform.parent.Find("gang/g" + i);
        return string.Join(",", new[] { "left", "bot", "right", "top", "top2" }.Select(n => g.Find(n)).Where(t => t.gameObject.activeSelf)
            .Select(t => t.Find("value").GetComponent<UISprite>().spriteName));
    }

    // Chi, peng, gang and a flip fill the next group slot (sorted) and take their tiles from the hand; a flip onto
    // the kong's own tiles (ta) replaces the group of that value; a hidden kong gathers its tiles in the hand
    // column that gave up the most of them, re-sorted.
    [Fact]
    public void MeldsShowInTheirGroupsAndHiddenKongsGatherInTheHand()
    {
        TestEngine.Reset();
        MahJongHandler h = Seat();
        Deal(h, 1, 0, 0, 2, 0, 0, 28, 0, 1, 28, 0, 1, 9, 0, 2, 9, 0, 2, 9, 0, 2, 5, 0, 3, 5, 0, 3, 5, 0, 3, 5, 0, 3, 6, 0, 4, 7, 0, 4, 8, 0, 5);
        h.SetChi(3, 1, 2, (int)XLMahJong.Game.GroupDirection.ToLeft);
        h.SetPeng(new byte[] { 28, 28, 28 }, (int)XLMahJong.Game.GroupDirection.ToRight);
        h.SetGang(new byte[] { 9, 9, 9, 9 }, (int)XLMahJong.Game.GroupDirection.ToTop);
        h.SetFan(new byte[] { 5, 5, 5, 5, 5 }, true, false);
        Assert.Equal(new[] { "1,2,3", "28,28,28", "9,9,9,9", "5,5,5,5,5" }, Enumerable.Range(0, 4).Select(i => Group(h, i)));
        h.SetFan(new byte[] { 28, 28, 28, 28, 28 }, false, true);
        Assert.Equal(new[] { "1,2,3", "28,28,28,28,28", "9,9,9,9", "5,5,5,5,5" }, Enumerable.Range(0, 4).Select(i => Group(h, i)));
        h.SetGang(new byte[] { 24, 24, 24, 24 }, (int)XLMahJong.Game.GroupDirection.ToTop);
        h.SetFan(new byte[] { 24, 24, 24, 24, 24 }, false, true);
        Assert.Equal("24,24,24,24,24", Group(h, 4));
        h.SetAnGang(new byte[] { 7, 7, 7, 7 });
        Assert.Equal(new[] { "", "", "", "", "6,7,7,7,7", "8", "", "", "" }, Enumerable.Range(0, 9).Select(k => Faces(h, k)));
    }

    // Open-hand mode lays the tiles in the "mingpai" columns at half size and half spacing, not draggable;
    // count-only mode lays no tiles at all, only the count follows draws and plays.
    [Fact]
    public void OpenHandModeShowsSmallFixedTilesAndCountOnlyModeShowsNone()
    {
        TestEngine.Reset();
        MahJongHandler h = Seat();
        h.SetMode(2);
        h.Reset();
        h.SetValues(new byte[] { 5, 0, 0, 6, 0, 0 });
        h.SortHandleValues(true);
        h.RefreshHandleCards();
        Assert.Equal("5,6", Faces(h, 0));
        Assert.False(Part(h, "hand/c0").activeSelf);
        HuaPaiDragDropItem[] tiles = h.mHandList[0].GetContainerChilds().ToArray();
        Assert.All(tiles, t => Assert.Equal(Part(h, "mingpai/c0").transform, t.transform.parent));
        Assert.All(tiles, t => Assert.Equal(new Vector3(0.5f, 0.5f, 0f), t.transform.localScale));
        Assert.All(tiles, t => Assert.False(t.GetComponent<BoxCollider>().enabled));
        Assert.Equal(new[] { 60f, 86.625f }, tiles.Select(t => t.transform.localPosition.y));

        h.SetMode(1);
        h.Reset();
        h.SetHandleCount(13);
        h.AddHandleValue(5);
        h.SortHandleValues(true);
        h.RefreshHandleCards();
        Assert.Equal(14, h.count);
        h.RemoveHandleValue(5);
        Assert.Equal(13, h.count);
        TestEngine.Step();
        Assert.Equal(0, h.mHandList.Sum(c => c.transform.childCount));
    }

    // MahJongCtrl: a tap raises a tile (and lowers the one raised before), a second tap plays it, a tap on the
    // shade lowers it; a drag further than cardDragDis plays the tile, a shorter one puts it back.
    [Fact]
    public void TouchRaisesATileAndASecondTapOrALongDragPlaysIt()
    {
        TestEngine.Reset();
        var ctrl = new GameObject("ctrl");
        ctrl.SetActive(false);
        var cards = Enumerable.Range(0, 3).Select(i =>
        {
            var card = new GameObject("card" + i);
            card.transform.SetParent(ctrl.transform, false);
            card.transform.localPosition = new Vector3(100 * i, 0, 0);
            card.AddComponent<UISprite>();
            new GameObject("value", typeof(UISprite)).transform.SetParent(card.transform, false);
            card.AddComponent<HZMahJong.Game.MahJong>();
            return card;
        }).ToArray();
        var mc = ctrl.AddComponent<MahJongCtrl>();
        mc.cards = cards;
        mc.shade = new GameObject("shade");
        ctrl.SetActive(true);

        UICamera.Click(cards[0]);
        Assert.Equal(new Vector3(0, 60, 0), cards[0].transform.localPosition);
        UICamera.Click(cards[1]);
        Assert.Equal(new Vector3(0, 0, 0), cards[0].transform.localPosition);
        Assert.Equal(new Vector3(100, 60, 0), cards[1].transform.localPosition);
        UICamera.Click(mc.shade);
        Assert.Equal(new Vector3(100, 0, 0), cards[1].transform.localPosition);
        UICamera.Click(cards[1]);
        UICamera.Click(cards[1]);
        Assert.False(cards[1].activeSelf);

        foreach (float dy in new[] { 90f, 110f })
        {
            UICamera.Press(cards[2], Vector2.zero);
            UICamera.Drag(new Vector2(0, dy));
            UICamera.Release();
            Assert.Equal(new Vector3(200, 0, 0), cards[2].transform.localPosition);
        }
        Assert.False(cards[2].activeSelf);
    }
}
