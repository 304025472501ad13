using System;
using System.Linq;
using HZMahJong.Game;
using LuaFramework;
using LuaInterface;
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
        foreach (string part in new[] { "pool", "gang" })
        {
            Transform parent = Add(part, seat, false).transform;
            for (int i = 0; i < 4; i++)
            {
                if (part == "pool") Add("p" + i, parent, true);
                else foreach (string slot in new[] { "left", "bot", "right", "top", "top2" }) Add(slot, Add("g" + i, parent, false).transform, true);
            }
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
function Deal(h)
    h:SetMode(1) h:Reset()
    h:SetValues({13,0,0, 12,0,0, 11,0,0, 16,0,1, 15,0,1, 14,0,1, 3,0,3, 24,0,3, 2,0,4, 4,0,4, 6,0,4, 28,0,5, 5,0,6, 7,0,6})
    h:SortHandleValues(true) h:RefreshHandleCards()
end
function Draw(h, v) h:AddHandleValue(v) h:SortHandleValues(false) h:RefreshHandleCards() h:PlayPickAnimation() end
function Play(h, v) h:OutCard(v) h:AddToPool(h:HideOutCard()) end";

    [Fact]
    public void DealtTilesLieInTheirColumnsAndADraggedTileMovesToAnotherColumnOrIsPlayed()
    {
        TestEngine.Reset();
        MahJongHandler h = Seat();
        using var lua = new LuaState();
        LuaBinder.Bind(lua);
        lua.DoString(SeatLua);
        lua.GetFunction("Deal").Call(h);
        TestEngine.Step();
        Assert.Equal(new[] { "13,12,11", "16,15,14", "", "3,24", "2,4,6", "28", "5,7", "", "" }, Enumerable.Range(0, 9).Select(k => Faces(h, k)));
        Assert.Equal(14, h.count);

        // A drawn 4 shows in column 8, which slides in; its pick column is column 4, which holds a 4.
        lua.GetFunction("Draw").Call(h, 4);
        TestEngine.Step(20);
        Assert.Equal("4", Faces(h, 8));
        Assert.Equal(new Vector3(800, 0, 0), h.mHandList[8].transform.localPosition);

        // 6 dragged from column 4 onto column 6: both columns re-sort and lay their tiles out again.
        DragTo(Tile(h, 4, 6), h.mHandList[6].gameObject);
        Assert.Equal("2,4", Faces(h, 4));
        Assert.Equal("5,6,7", Faces(h, 6));
        Assert.Equal(new[] { 120f, 173.25f, 226.5f }, h.mHandList[6].GetContainerChilds().Select(t => t.transform.localPosition.y));
        Assert.All(h.mHandList[6].GetContainerChilds(), t => Assert.Equal(h.mHandList[6].transform, t.transform.parent));

        // 3 dropped on the table: Lua hears the drop and plays it to the pool; the drawn 4 joins column 4.
        GameObject table = Part(h, "table");
        byte played = 0;
        UIEventListener.Get(table).onDrop = (go, dropped) => played = dropped.GetComponent<HuaPaiDragDropItem>().data.value;
        DragTo(Tile(h, 3, 3), table);
        lua.GetFunction("Play").Call(h, played);
        TestEngine.Step();
        Assert.Equal(new[] { "13,12,11", "16,15,14", "", "24", "2,4,4", "28", "5,6,7", "", "" }, Enumerable.Range(0, 9).Select(k => Faces(h, k)));
        GameObject pool0 = Part(h, "pool/p0");
        Assert.True(pool0.activeSelf);
        Assert.Equal("3", pool0.transform.Find("value").GetComponent<UISprite>().spriteName);
        Assert.Equal(14, h.mHandList.Sum(c => c.transform.childCount));
    }
}
