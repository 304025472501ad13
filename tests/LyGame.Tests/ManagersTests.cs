using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    readonly Stubs.UpdateServer server = new Stubs.UpdateServer();
    readonly string www = Path.Combine(Path.GetTempPath(), "lygame-tests-" + Environment.ProcessId, "www");
    const string GameRes = "XueLiuMJ/Android/res-1.0.1/";

    // The game's Lua: run when it opens; its rules module is only found while its bundle is loaded.
    const string GameLua = "@asset text XueLiuMJ.lua\nXueLiuMJ = {}\nfunction XueLiuMJ.Opened() return true end\n" +
        "@asset text xueliumj/rules.lua\nreturn { seats = 4 }\n";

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
        StartTests.proxy.Address = null;
    }

    // Serves a copy of the update server's folder with the Hall's Lua (Prelude + lua) added and runs the start
    // until that Lua has run; with installed, XueLiuMJ 1.0.1 and its Lua are already in the data folder.
    void StartHall(string lua, bool installed = false)
    {
        TestEngine.Reset();
        Jalnetix.SceneManager.currenSceneName = string.Empty;
        if (Directory.Exists(www)) Directory.Delete(www, true);
        string served = Path.Combine(AppContext.BaseDirectory, "www");
        foreach (string f in Directory.GetFiles(served, "*", SearchOption.AllDirectories))
            Write(Path.Combine(www, Path.GetRelativePath(served, f)), File.ReadAllText(f));
        AddBundle(www + "/LyGame/Android/res-1.0.1/", "Hall/lua/hall.unity3d", "@asset text Hall.lua\n" + Prelude + lua);
        if (installed)
        {
            foreach (string f in Directory.GetFiles(www + "/" + GameRes))
                Write(Util.DataPath + "XueLiuMJ/" + Path.GetFileName(f), File.ReadAllText(f));
            AddBundle(Util.DataPath + "XueLiuMJ/", "XueLiuMJ/lua/xueliumj.unity3d", GameLua);
        }
        server.Start(0, www);
        StartTests.proxy.Address = new Uri("http://127.0.0.1:" + server.Port);
        new GameObject("LyInit").AddComponent<Jalnetix.LyInit>();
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
        Assert.True(Run(() => Logged("OnResourceInited(\"XueLiuMJ\"")));
        Assert.Equal(true, Util.CallMethod("XueLiuMJ", "Opened")[0]);
        Assert.Equal("XueLiuMJ", Field("opened"));
        Assert.Equal("XueLiuMJScene", Scenes.GetActiveScene().name);
        Assert.True(Scenes.GetSceneByName("HallScene").isLoaded);
        Assert.NotNull(Hall("Left")[0]);

        Hall("Quit");
        Assert.Equal("Hall", Field("quit"));
        Assert.Equal("Hall", Jalnetix.SceneManager.currenSceneName);
        Assert.False(Scenes.GetSceneByName("XueLiuMJScene").isLoaded);
        Assert.Equal("HallScene", Scenes.GetActiveScene().name);
        // The bundles its scene loaded are unloaded, and its Lua is no longer found.
        Assert.Null(Hall("Left")[0]);
        Assert.Throws<LuaException>(() => lua.DoFile("XueLiuMJ"));
    }

    static object[] Hall(string func, params object[] args)
    {
        return Util.CallMethod("Hall", func, args);
    }

    static object Field(string name)
    {
        return Hall("Get", name)[0];
    }

    static bool Logged(string text)
    {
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
        string file = dir + listed.Substring(listed.IndexOf('/') + 1);
        Write(file, text);
        File.AppendAllText(dir + "files.txt", listed + "|" + Util.md5file(file) + "\n");
    }

    // Runs frames paced a little (downloads run on other threads) until the condition holds or 20 s pass.
    static bool Run(Func<bool> until)
    {
        var clock = Stopwatch.StartNew();
        while (!until())
        {
            if (clock.Elapsed.TotalSeconds > 20) return false;
            EngineLoop.Step();
            Thread.Sleep(1);
        }
        return true;
    }
}
