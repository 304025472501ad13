/*
 * Runs the Hall's Lua against the managers it reaches: scene opening and quitting, update checks
 * and downloads, per-level bundles, panels and sounds. Most tests call StartHall, which rebuilds a
 * served folder with a Hall Lua bundle, starts the update server on it, points the shared proxy
 * there and runs the start until the Hall's Lua has loaded. The tests then call Hall functions
 * through Util.CallMethod and advance frames with Run or TestEngine.Step until logs, fields or
 * callbacks show a result. Dispose stops the server and clears the proxy after each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;
using Scenes = UnityEngine.SceneManagement.SceneManager;

// J6-J9: the managers the Hall's Lua reaches through LuaHelper and SceneManager.Instance (scenes, resources,
// panels, sound), after the start against the update server stand-in, which serves XueLiuMJ as a second game.
public class ManagersTests : IDisposable
{
    /// <summary>
    /// A new server per test instance; StartHall starts it on port 0 and builds the proxy address
    /// from the Port it reports.
    /// </summary>
    readonly Stubs.UpdateServer server = new Stubs.UpdateServer();
    /// <summary>
    /// A per-process temp folder, deleted and rebuilt by each StartHall, so test processes running
    /// at the same time don't share served files.
    /// </summary>
    readonly string www = Path.Combine(Path.GetTempPath(), "lygame-tests-" + Environment.ProcessId, "www");
    /// <summary>
    /// Relative path of XueLiuMJ's 1.0.1 files in the served folder, used both to copy them as
    /// installed and to compare hashes after a download.
    /// </summary>
    const string GameRes = "XueLiuMJ/Android/res-1.0.1/";

    // The game's Lua: run when it opens; its rules module is only found while its bundle is loaded.
    const string GameLua = "@asset text XueLiuMJ.lua\nXueLiuMJ = {}\nfunction XueLiuMJ.Opened() return true end\n" +
        "@asset text xueliumj/rules.lua\nreturn { seats = 4 }\n";

    /// <summary>
    /// Hall.Get lets the tests read any Hall field; its presence is also what StartHall waits for,
    /// since Util.CallMethod gives null for a missing function but an array once it exists, even
    /// when the field is nil.
    /// </summary>
    const string Prelude = @"
local LuaHelper = LuaFramework.LuaHelper
local SceneManager = Jalnetix.SceneManager
Hall = {}
function Hall.Get(k) return Hall[k] end
function Hall.Open(f) SceneManager.Instance:LoadGameScene('XueLiuMJ', f or function() end) end
function Hall.Quit() SceneManager.Instance:QuitScene(function() Hall.quit = SceneManager.currenSceneName end) end
";

    public void Dispose()
    {
        server.Stop();
        // The proxy is static and shared with other test classes, so it is cleared rather than
        // left pointing at a stopped server.
        StartTests.proxy.Address = null;
    }

    // Serves a copy of the update server's folder with the Hall's Lua (Prelude + lua) added and runs the start
    // until that Lua has run; with installed, XueLiuMJ 1.0.1 and its Lua are already in the data folder.
    void StartHall(string lua, bool installed = false)
    {
        TestEngine.Reset();
        // The current scene name is static and is not cleared by Reset, so it is emptied here to
        // keep an earlier test's scene from leaking in.
        Jalnetix.SceneManager.currenSceneName = string.Empty;
        // Removing the old copy keeps AddBundle from appending a second listing to a files.txt
        // left from an earlier test.
        if (Directory.Exists(www)) Directory.Delete(www, true);
        string served = Path.Combine(AppContext.BaseDirectory, "www");
        foreach (string f in Directory.GetFiles(served, "*", SearchOption.AllDirectories))
            Write(Path.Combine(www, Path.GetRelativePath(served, f)), File.ReadAllText(f));
        // Example: listed "Hall/lua/hall.unity3d" is written to
        // www/LyGame/Android/res-1.0.1/lua/hall.unity3d and listed under its full name with its
        // hash.
        AddBundle(www + "/LyGame/Android/res-1.0.1/", "Hall/lua/hall.unity3d", "@asset text Hall.lua\n" + Prelude + lua);
        if (installed)
        {
            // Only the top-level files of the game's folder are copied (no subfolders), after
            // which the Lua bundle is added to the copied files.txt.
            foreach (string f in Directory.GetFiles(www + "/" + GameRes))
                Write(Util.DataPath + "XueLiuMJ/" + Path.GetFileName(f), File.ReadAllText(f));
            AddBundle(Util.DataPath + "XueLiuMJ/", "XueLiuMJ/lua/xueliumj.unity3d", GameLua);
        }
        // The server starts only after every file is written, so the first request sees the
        // complete folder.
        server.Start(0, www);
        StartTests.proxy.Address = new Uri("http://127.0.0.1:" + server.Port);
        new GameObject("LyInit").AddComponent<Jalnetix.LyInit>();
        // Hall("Get", "quit") is non-null as soon as the Hall's Lua has run, whatever Hall.quit
        // holds.
        Assert.True(Run(() => Hall("Get", "quit") != null));
    }

    [Fact]
    public void TheHallsLuaOpensAGameSceneAdditivelyAndQuitsItDroppingItsBundlesAndLua()
    {
        StartHall(@"
function Hall.Play()
  Hall.Open(function()
    Hall.opened = SceneManager.currenSceneName
    Hall.ui = LuaHelper.GetResManager():LoadBundle('xueliumjui')
  end)
end
function Hall.Left() return Hall.ui:LoadAsset('XueLiuMJPanel') end
", installed: true);
        var lua = AppFacade.Instance.GetManager<LuaManager>();

        Hall("Play");
        // The game's Lua is only callable after this log line; the next asserts depend on it.
        Assert.True(Run(() => Logged("OnResourceInited(\"XueLiuMJ\"")));
        Assert.Equal(true, Util.CallMethod("XueLiuMJ", "Opened")[0]);
        Assert.Equal("XueLiuMJ", Field("opened"));
        Assert.Equal("XueLiuMJScene", Scenes.GetActiveScene().name);
        // The Hall scene stays loaded beside the game scene, which is why the open counts as
        // additive.
        Assert.True(Scenes.GetSceneByName("HallScene").isLoaded);
        Assert.NotNull(Hall("Left")[0]);

        Hall("Quit");
        // Read without stepping: the quit callback has already run inside QuitScene, seeing the
        // name set back to Hall.
        Assert.Equal("Hall", Field("quit"));
        Assert.Equal("Hall", Jalnetix.SceneManager.currenSceneName);
        Assert.False(Scenes.GetSceneByName("XueLiuMJScene").isLoaded);
        Assert.Equal("HallScene", Scenes.GetActiveScene().name);
        // The bundles its scene loaded are unloaded, and its Lua is no longer found.
        Assert.Null(Hall("Left")[0]);
        // DoFile throws once the game's Lua bundle is unloaded, because the file can no longer be
        // found.
        Assert.Throws<LuaException>(() => lua.DoFile("XueLiuMJ"));
    }

    [Fact]
    public void TheHallsLuaChecksTwoGamesDownloadsTheNewerOneAndQueuesASecondRequest()
    {
        StartHall(@"
local res = LuaHelper.GetResManager()
function Hall.Check()
  Hall.result = nil
  res:CheckUpdate(function(r) Hall.result = r[0] .. ',' .. r[1] end, {'Hall', 'XueLiuMJ'})
end
function Hall.Download()
  local installed = res:IsExists('XueLiuMJ')
  res:CheckResource(function() Hall.got = (Hall.got or 0) + 1 end, 'XueLiuMJ')
  res:CheckResource(function() Hall.got = Hall.got + 10 end, 'Hall')
  res:CheckResource(function() Hall.got = -1 end, 'XueLiuMJ')
  return res:FindDownloadTask('XueLiuMJ'), res:FindDownloadTask('Hall'), installed
end
function Hall.Installed() return res:IsExists('XueLiuMJ'), res:FindDownloadTask('XueLiuMJ') end
");
        Hall("Check");
        Assert.True(Run(() => Field("result") != null));
        // r is a C# array read from index 0 in Lua; Hall gives 0 and XueLiuMJ gives 2 before the
        // download.
        Assert.Equal("0,2", Field("result"));

        // The Hall's check waits in the queue behind XueLiuMJ's download; each request's callback runs, in
        // turn, once both are done, a repeated request's not at all. (XueLiuMJ is not installed before: a fast
        // server may list it within the call.)
        Assert.Equal(new object[] { true, true, false }, Hall("Download"));
        Assert.True(Run(() => Field("got") != null));
        // Extra frames give the repeated request's callback a chance to run late; got stays 1 + 10
        // = 11, not -1.
        TestEngine.Step(5);
        Assert.Equal(11.0, Field("got"));
        Assert.True(Logged("name:XueLiuMJ download is completed!!") && Logged("name:Hall download is completed!!"));
        Assert.Equal(new object[] { true, false }, Hall("Installed"));
        foreach (string f in Directory.GetFiles(www + "/" + GameRes))
            Assert.Equal(Util.md5file(f), Util.md5file(Util.DataPath + "XueLiuMJ/" + Path.GetFileName(f)));
        Assert.Contains("XueLiuMJ-1.0.1", File.ReadAllLines(Util.DataPath + "version.txt"));
        // After the download both games give 0.
        Hall("Check");
        Assert.True(Run(() => Field("result") != null));
        Assert.Equal("0,0", Field("result"));
    }

    [Fact]
    public void QuitSceneWithNoSceneOpenDoesNothingAndAGameNotInstalledNeverOpens()
    {
        var lua = LuaTests.Lua(("Mod.lua", @"
Mod = {}
local SceneManager = Jalnetix.SceneManager
function Mod.Quit() SceneManager.Instance:QuitScene(function() Mod.quit = true end) end
function Mod.Open() SceneManager.Instance:AsyncOpenScene('Nowhere', function() Mod.opened = true end) end
function Mod.State() return tostring(Mod.quit) .. ' ' .. tostring(Mod.opened) .. ' ' .. SceneManager.currenSceneName end
"));
        Jalnetix.SceneManager.currenSceneName = string.Empty;
        lua.DoFile("Mod");
        Util.CallMethod("Mod", "Quit");
        Util.CallMethod("Mod", "Open");
        // The message is logged for a scene that can't be opened; the open callback never runs,
        // though the name is set to Nowhere.
        Assert.True(TestEngine.StepUntil(() => Logged("找不到")));
        // A few more frames so a late callback would show up in the state.
        TestEngine.Step(5);
        Assert.Equal("nil nil Nowhere", Util.CallMethod("Mod", "State")[0]);
        Assert.False(Scenes.GetSceneByName("NowhereScene").isLoaded);
    }

    [Fact]
    public void CheckUpdateCountsGamesFromTheThirdOnAsMissingUnlessTheirVersionDiffers()
    {
        StartHall(@"
function Hall.Check(games)
  Hall.result = nil
  LuaHelper.GetResManager():CheckUpdate(function(r)
    if not r then Hall.result = 'none' return end
    local t = {}
    for i = 0, #r - 1 do t[#t + 1] = r[i] end
    Hall.result = table.concat(t, ',')
  end, games)
end
");
        // XueZhanMJ is recorded at the server's version (1.0.0: it lists none) but not installed.
        File.AppendAllText(Util.DataPath + "version.txt", "XueZhanMJ-1.0.0\n");
        // The cast makes the string array one argument; without it the array would be used as the
        // whole params list.
        Hall("Check", (object)new[] { "Hall", "XueZhanMJ", "XueZhanMJ", "XueLiuMJ" });
        Assert.True(Run(() => Field("result") != null));
        // One value per entry in order: Hall 0, the first XueZhanMJ 0, its repeat 1, XueLiuMJ 2.
        Assert.Equal("0,0,1,2", Field("result"));

        // With the server down, Lua is called back with no result.
        server.Stop();
        // With the server stopped, the callback gets nil and the Lua records 'none'.
        Hall("Check", (object)new[] { "Hall" });
        Assert.True(Run(() => Field("result") != null));
        Assert.Equal("none", Field("result"));
    }

    [Fact]
    public void AnUpdateTheServerCannotListFailsAndDropsTheQueuedRequests()
    {
        StartHall("");
        ResourceManager res = LuaHelper.GetResManager();
        bool called = false;
        // The list request waits on a listener that never answers, so it can't fail before the second
        // request is queued; closing that listener fails it.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        StartTests.proxy.Address = new Uri("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
        // The first request starts the list fetch that hangs; the second is queued behind it.
        res.CheckResource(() => called = true, "Nowhere");
        res.CheckResource(() => called = true, "XueLiuMJ");
        silent.Stop();
        // Pointing back at the working server means a queued request that still ran would succeed
        // and set IsExists, so the final assert shows it was dropped.
        StartTests.proxy.Address = new Uri("http://127.0.0.1:" + server.Port);
        Assert.True(Run(() => Logged("DownLoad files.txt error!!")));
        // A few frames for any dropped callback to run late.
        TestEngine.Step(5);
        Assert.False(called || res.downloading || res.FindDownloadTask("XueLiuMJ") || res.IsExists("XueLiuMJ"));
    }

    [Fact]
    public void BundlesAreKeptPerSceneLevelAndPopUnloadsOnlyTheTopLevels()
    {
        TestEngine.Reset();
        // Bundle names are looked up under DataPath/Hall/ while the current scene is Hall.
        Jalnetix.SceneManager.currenSceneName = "Hall";
        foreach (string n in new[] { "a", "b", "public" }) Write(Util.DataPath + "Hall/" + n + ".unity3d", "@asset text " + n + "\n" + n);
        var res = new GameObject("GameManager").AddComponent<ResourceManager>();
        res.Push();
        AssetBundle a = res.LoadBundle("A");
        // Upper- and lower-case names give the same loaded bundle.
        Assert.Same(a, res.LoadBundle("a"));
        res.Push();
        AssetBundle b = res.LoadBundle("b");
        // Popping the second level unloads b, so its asset is gone, while a on the first level
        // stays loaded.
        res.Pop();
        Assert.Null(b.LoadAsset("b"));
        Assert.Same(a, res.LoadBundle("a"));
        Assert.NotNull(a.LoadAsset("a"));

        // InitBundles puts the given bundles in place of the top level's, by their names without the suffix.
        AssetBundle b2 = AssetBundle.LoadFromFile(Util.DataPath + "Hall/b.unity3d");
        res.InitBundles(new[] { b2 });
        Assert.Same(b2, res.LoadBundle("B"));
        res.Pop();
        // This third Pop, with both pushed levels already popped, runs without throwing.
        res.Pop();
        Assert.Null(b2.LoadAsset("b"));
        // The public bundle (Hall/public) is loaded once and kept.
        AssetBundle pub = res.LoadPublicBundle();
        Assert.NotNull(pub.LoadAsset("public"));
        Assert.Same(pub, res.LoadPublicBundle());
    }

    [Fact]
    public void TheHallsLuaCreatesAGamePanelWithItsLuaBehaviourAndAPanelKeptUnderDontDestoryUI()
    {
        StartHall(@"
XueLiuMJPanel = {}
function XueLiuMJPanel.Awake(go) Hall.awoken = go end
local panels = LuaHelper.GetPanelManager()
function Hall.Panels()
  panels:CreatePrefabs('XueLiuMJPanel', 'xueliumjui', true, function(go) Hall.panel = go end)
  panels:CreateDontDestoryPanel('XueLiuMJTips', 'xueliumjui', function(go) Hall.tips = go end)
end
function Hall.Seats()
  local seats = Hall.panel.transform:Find('Seats').gameObject
  local seat = LuaHelper.GetResManager():LoadBundle('xueliumjui'):LoadAsset('Seat')
  for i = 1, 3 do panels:CreateObject('Seat' .. i, seat, seats) end
  local all = panels:GetAllChilds(seats)
  Hall.seats = #all .. ' ' .. all[1].name
  return seats
end
function Hall.Clear(go) panels:DestoryAllChilds(go) end
function Hall.Again()
  Hall.tips = nil
  panels:CreateDontDestoryPanel('XueLiuMJTips', 'xueliumjui', function(go) Hall.tips = go end)
  return panels:isDontDestory('XueLiuMJTips'), panels:isDontDestory('XueLiuMJPanel')
end
", installed: true);
        Hall("Open");
        Assert.True(Run(() => Logged("OnResourceInited(\"XueLiuMJ\"")));

        Hall("Panels");
        // Both panels are created through callbacks, so frames are run until both fields are set.
        Assert.True(Run(() => Field("panel") != null && Field("tips") != null));
        var panel = (GameObject)Field("panel");
        Assert.NotNull(panel.GetComponent<LuaBehaviour>());
        // The created panel's LuaBehaviour called XueLiuMJPanel.Awake with the panel itself.
        Assert.Same(panel, Field("awoken"));
        Assert.Equal("XueLiuMJScene", panel.sceneName);
        var tips = (GameObject)Field("tips");
        Assert.Equal("DontDestoryUI", tips.transform.parent.name);
        Assert.Equal(new Vector3(0, 300, 0), tips.transform.localPosition);

        var seats = (GameObject)Hall("Seats")[0];
        // all is a C# array, so Lua's all[1] is its second element, Seat2, and #all is 3.
        Assert.Equal("3 Seat2", Field("seats"));
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), seats.transform.GetChild(2).localScale);
        Hall("Clear", seats);
        // Destroying children takes effect only after a frame, so the count is checked after a
        // step.
        TestEngine.Step();
        Assert.Equal(0, seats.transform.childCount);

        // A kept panel that exists already is not made again.
        Assert.Equal(new object[] { true, false }, Hall("Again"));
        TestEngine.Step(5);
        // Tips stays nil: the callback is not run when the kept panel already exists.
        Assert.Null(Field("tips"));
        Assert.Single(GameObject.Find("DontDestoryUI").GetComponentsInChildren<Transform>(), t => t.name == "XueLiuMJTips");

        // Quitting the game takes its panel away and keeps the other.
        Hall("Quit");
        TestEngine.Step();
        // Unity's bool conversion is false for the destroyed panel and true for the live tips.
        Assert.False(panel);
        Assert.True(tips);
    }

    [Fact]
    public void TheHallsLuaLoadsTheGameScenesSoundsPlaysMusicAndSoundsPausesAndSetsVolumes()
    {
        StartHall(@"
local sound = LuaHelper.GetSoundManager()
function Hall.Sounds()
  sound:LoadAsset()
  sound:PlayMusic('bgm')
  sound:PlaySound('deal')
  sound:PlaySound('win', true)
  return sound:Get('bgm')
end
function Hall.Deal() sound:PlaySound('deal') end
function Hall.Volumes() sound:SetVolume(0.5, 0.25) sound:PauseMuisc() end
function Hall.Pause() sound:Pause() end
", installed: true);
        Hall("Open");
        Assert.True(Run(() => Logged("OnResourceInited(\"XueLiuMJ\"")));

        Assert.Equal("bgm", ((AudioClip)Hall("Sounds")[0]).name);
        var manager = GameObject.Find("GameManager");
        // Music plays from an AudioSource on GameManager itself; sounds play from sources on its
        // children.
        AudioSource music = manager.GetComponent<AudioSource>();
        AudioSource[] sounds = manager.GetComponentsInChildren<AudioSource>().Where(a => a != music).ToArray();
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("bgm", music.clip.name);
        Assert.Equal(new[] { "deal", "win" }, sounds.Select(a => a.clip.name));
        Assert.True(sounds.All(a => a.isPlaying));
        Assert.Equal(new[] { false, true }, sounds.Select(a => a.loop));

        // A second later the short sound is over and its source plays the next one; the looping one goes on.
        TestEngine.Step(30);
        Assert.False(sounds[0].isPlaying);
        Assert.True(sounds[1].isPlaying);
        Hall("Deal");
        Assert.True(sounds[0].isPlaying);
        // Still two children: the new deal sound reused the idle source instead of adding one.
        Assert.Equal(2, manager.transform.childCount);

        Hall("Volumes");
        Assert.Equal(0.5f, music.volume);
        Assert.True(sounds.All(a => a.volume == 0.25f));
        Assert.False(music.isPlaying);
        // PauseMuisc stops only the music; the looping sound keeps playing until Pause.
        Assert.True(sounds[1].isPlaying);
        Hall("Pause");
        Assert.DoesNotContain(sounds, a => a.isPlaying);
    }

    [Fact]
    public void SoundsOffPlaysNoneMusicOffLeavesItUnplayedAndStopSoundEndsOnlyThatSoundsLoop()
    {
        StartHall("", installed: true);
        Hall("Open");
        Assert.True(Run(() => Logged("OnResourceInited(\"XueLiuMJ\"")));
        SoundManager sound = LuaHelper.GetSoundManager();
        sound.LoadAsset();

        sound.PlaySound("win", true);
        sound.PlaySound("bgm", true);
        sound.StopSound("win");
        AudioSource[] sources = sound.GetComponentsInChildren<AudioSource>();
        // StopSound stops the win source and clears its loop; the looping bgm source plays on.
        Assert.False(sources[0].isPlaying || sources[0].loop);
        Assert.True(sources[1].isPlaying && sources[1].loop);

        sound.SetSound(false);
        sound.PlaySound("deal");
        // With sounds off, every source is disabled and the new deal sound neither plays nor adds
        // a source.
        Assert.DoesNotContain(sources, a => a.enabled || a.isPlaying);
        Assert.Equal(2, sound.transform.childCount);

        sound.SetMusic(false);
        sound.PlayMusic("bgm");
        AudioSource music = sound.GetComponent<AudioSource>();
        Assert.Equal("bgm", music.clip.name);
        // With music off, PlayMusic still sets the clip but doesn't start it.
        Assert.False(music.isPlaying);
        // A name the scene's sounds don't have plays nothing.
        sound.SetMusic(true);
        sound.PlayMusic("nope");
        Assert.Null(sound.Get("nope"));
        // An unknown name leaves the current clip in place.
        Assert.Equal("bgm", music.clip.name);
    }

    static object[] Hall(string func, params object[] args)
    {
        // Gives null when the Hall function doesn't exist.
        return Util.CallMethod("Hall", func, args);
    }

    static object Field(string name)
    {
        return Hall("Get", name)[0];
    }

    static bool Logged(string text)
    {
        // The log is locked because download threads may add to it while the test thread reads.
        lock (TestEngine.Log) return TestEngine.Log.Any(l => l.Contains(text));
    }

    static void Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    // Writes a bundle into a game's folder (dir holds its files.txt) and lists it there.
    static void AddBundle(string dir, string listed, string text)
    {
        // The first path segment of listed is dropped to get the file path under dir.
        string file = dir + listed.Substring(listed.IndexOf('/') + 1);
        Write(file, text);
        // The hash is taken after writing, so the listing matches the file's content.
        File.AppendAllText(dir + "files.txt", listed + "|" + Util.md5file(file) + "\n");
    }

    // Runs frames paced a little (downloads run on other threads) until the condition holds or 20 s pass.
    static bool Run(Func<bool> until)
    {
        var clock = Stopwatch.StartNew();
        while (!until())
        {
            // After 20 s it returns false, so the calling assert fails instead of the test
            // hanging.
            if (clock.Elapsed.TotalSeconds > 20) return false;
            EngineLoop.Step();
            // The short sleep gives the download threads time to run between frames.
            Thread.Sleep(1);
        }
        return true;
    }
}
