using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J21: the JinLi tap game: ready, a 3-2-1 countdown, fish rising in four slots, taps that score, a gold fish that
// sinks untapped ends the game, the best score kept in PlayerPrefs.
public class JinLiTests
{
    // The game's panel: labels, back and ready buttons, four fish buttons (named by slot) over four slots, the gold
    // (0) and red (1) fish templates, the tick, end and music sounds.
    const string Prefab = @"
@asset prefab JinLi
JinLi
  + JinLiManager
      mLabTime = @Time:UILabel
      mLabScore = @Score:UILabel
      btnBack = @Back
      btnReady = @Ready
      sound_fish = $splash
      sound_time = @Tick:AudioSource
      totalScore = @Total:UILabel
      sound_gameEnd = @End:AudioSource
      sound_bgMusic = @Music:AudioSource
      btnFishs = [@Btn0, @Btn1, @Btn2, @Btn3]
      mItems = [@Item0, @Item1, @Item2, @Item3]
      mPrefab = [@Gold, @Red]
  Time
    + UILabel
  Score
    + UILabel
  Total
    + UILabel
  Back
    + UISprite
  Ready
    + UISprite
  Btn0
    + UISprite
    + BoxCollider
  Btn1
    + UISprite
    + BoxCollider
  Btn2
    + UISprite
    + BoxCollider
  Btn3
    + UISprite
    + BoxCollider
  Item0
  Item1
  Item2
  Item3
  Gold
    + UISprite
  Red
    + UISprite
  Tick
    + AudioSource
        clip = $tick
        playOnAwake = false
  End
    + AudioSource
        clip = $end
        playOnAwake = false
  Music
    + AudioSource
        clip = $music
        loop = true
";

    static Transform Game()
    {
        TestEngine.Reset();
        Transform game = Object.Instantiate(SpriteAnimatorTests.Bundle(Prefab).LoadAsset<GameObject>("JinLi")).transform;
        TestEngine.Step();
        return game;
    }

    static string Text(Transform game, string label) { return game.Find(label).GetComponent<UILabel>().text; }

    /// <summary>A fish (of that kind, if given) in a slot: (slot, kind).</summary>
    static (int slot, string kind)? Fish(Transform game, string kind = null)
    {
        for (int i = 0; i < 4; i++)
        {
            Transform item = game.Find("Item" + i);
            if (item.childCount > 0 && (kind == null || item.GetChild(0).name == kind)) return (i, item.GetChild(0).name);
        }
        return null;
    }

    /// <summary>Clicks ready and steps through the countdown, giving the texts it showed.</summary>
    static string Countdown(Transform game)
    {
        UICamera.Click(game.Find("Ready").gameObject);
        var shown = new List<string> { Text(game, "Time") };
        while (shown[shown.Count - 1] != "")
        {
            TestEngine.Step();
            if (Text(game, "Time") != shown[shown.Count - 1]) shown.Add(Text(game, "Time"));
        }
        return string.Join(",", shown);
    }

    static void Tap(Transform game, int slot)
    {
        UICamera.Click(game.Find("Btn" + slot).gameObject);
        TestEngine.Step();
    }

    [Fact]
    public void CountdownFishTapsAndAMissedGoldFishEndTheGameKeepingTheBestScore()
    {
        Transform game = Game();
        Assert.True(game.Find("Ready").gameObject.activeSelf);
        Assert.False(game.Find("Btn0").GetComponent<BoxCollider>().enabled);
        Assert.Equal(Color.grey, game.Find("Btn0").GetComponent<UISprite>().color);

        Assert.Equal("3,2,1,", Countdown(game));
        Assert.Equal(3f, Time.time, 0.05f);
        Assert.False(game.Find("Ready").gameObject.activeSelf);
        Assert.True(game.Find("Btn3").GetComponent<BoxCollider>().enabled);
        TestEngine.Step();
        var (first, _) = Fish(game).Value;
        Transform fish = game.Find("Item" + first).GetChild(0);
        Assert.Equal(-100f, fish.localPosition.y, 1f);
        Assert.True(game.Find("Item" + first).GetComponent<AudioSource>().isPlaying);
        TestEngine.Step(30);
        Assert.Equal(350f, fish.localPosition.y, 1f);

        // Three gold fish tapped; red ones left to sink do no harm.
        for (int n = 0; n < 3; n++)
        {
            Assert.True(TestEngine.StepUntil(() => Fish(game, "0") != null, 300));
            Tap(game, Fish(game, "0").Value.slot);
        }
        Assert.Equal("得分:3", Text(game, "Score"));

        // Then a gold fish goes back down untapped: game over, the best score saved, the music paused for the end
        // sound.
        Assert.True(TestEngine.StepUntil(() => Text(game, "Total") != "", 600));
        Assert.Equal("当前得分:3,历史最高分:0", Text(game, "Total"));
        Assert.Equal(3, PlayerPrefs.GetInt("JinLiScore"));
        Assert.True(game.Find("Ready").gameObject.activeSelf);
        Assert.False(game.Find("Music").GetComponent<AudioSource>().isPlaying);
        Assert.True(game.Find("End").GetComponent<AudioSource>().isPlaying);
        TestEngine.Step(46);
        Assert.Null(Fish(game));
        Assert.True(game.Find("Music").GetComponent<AudioSource>().isPlaying);
        // Between games a tap on a switched-off button misses: a fish left in its slot is neither taken nor scored.
        Transform left = new GameObject("0").transform;
        left.parent = game.Find("Item0");
        Tap(game, 0);
        Assert.Equal((0, "0"), Fish(game));
        Object.DestroyImmediate(left.gameObject);

        // A worse second game keeps the best.
        Countdown(game);
        Assert.True(TestEngine.StepUntil(() => Text(game, "Total") != "", 600));
        Assert.Equal("当前得分:0,历史最高分:3", Text(game, "Total"));
        Assert.Equal(3, PlayerPrefs.GetInt("JinLiScore"));

        UICamera.Click(game.Find("Back").gameObject);
        Assert.True(EngineLoop.QuitRequested);
    }

    // A tapped red fish zeroes the score; every tap on a fish counts, and past 40 taps the fish come every 0.9 s
    // instead of every second.
    [Fact]
    public void ARedFishZeroesTheScoreAndFishComeFasterAfterFortyTaps()
    {
        Transform game = Game();
        Countdown(game);
        int score = 0;
        var spawned = new List<float>();
        for (int taps = 0; taps < 44;)
        {
            Assert.True(TestEngine.StepUntil(() => Fish(game) != null, 60));
            var (slot, kind) = Fish(game).Value;
            spawned.Add(Time.time);
            score = kind == "0" ? score + 1 : 0;
            Tap(game, slot);
            taps++;
            Assert.Equal("得分:" + score, Text(game, "Score"));
        }
        var gaps = spawned.Zip(spawned.Skip(1), (a, b) => System.MathF.Round(b - a, 1)).ToArray();
        Assert.Equal(new[] { 1f, 1f }, gaps.Take(2));
        Assert.Equal(new[] { 1f, 0.9f, 0.9f }, gaps.Skip(40));
    }
}
