using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J15: the three wall managers build, shuffle and deal a wall as components in the frame loop.
public class WallTests
{
    // Deal, TakeCard(len) and TakeCard() of each manager, as components of a GameObject.
    static (Action deal, Func<int, int[]> take, Func<int> takeOne) Wall(string kind)
    {
        var go = new GameObject("wall");
        switch (kind)
        {
            case "HZ": { var m = go.AddComponent<HZMahJong.Game.GameManager>(); return (m.Deal, m.TakeCard, m.TakeCard); }
            case "XueLiu": { var m = go.AddComponent<MahJong.XueLiu.XueLiuGameManager>(); return (m.Deal, m.TakeCard, m.TakeCard); }
            default: { var m = go.AddComponent<XLMahJong.Game.XueLiuGameManager>(); return (m.Deal, m.TakeCard, m.TakeCard); }
        }
    }

    [Theory]
    [InlineData("HZ")]
    [InlineData("XueLiu")]
    [InlineData("XL")]
    public void DealBuildsAShuffledWallOfFourOfEachTileAndDealsFromTheFront(string kind)
    {
        TestEngine.Reset();
        var wall = Wall(kind);
        TestEngine.Step(2);
        wall.deal();
        var hands = Enumerable.Range(0, 4).Select(_ => wall.take(13)).ToArray();
        Assert.All(hands, h => Assert.Equal(13, h.Length));
        var rest = wall.take(136 - 52 - 1);
        int last = wall.takeOne();
        var all = hands.SelectMany(h => h).Concat(rest).Append(last).ToArray();
        Assert.Equal(Enumerable.Range(1, 34).SelectMany(v => Enumerable.Repeat(v, 4)), all.OrderBy(v => v));
        Assert.NotEqual(all.OrderBy(v => v), all);
        // An empty wall: TakeCard() gives 0, TakeCard(len) gives null.
        Assert.Equal(0, wall.takeOne());
        Assert.Null(wall.take(1));

        // Dealing again refills the wall in a new order; a short wall refuses a larger draw whole.
        wall.deal();
        var first = wall.take(130);
        Assert.NotEqual(all.Take(130), first);
        Assert.Null(wall.take(7));
        Assert.Equal(6, wall.take(6).Length);
    }
}
