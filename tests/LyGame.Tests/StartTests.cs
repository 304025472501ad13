using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

// J1: the start, from the first scene (LyInit) to the Hall, against the update server stand-in.
public class StartTests : IDisposable
{
    // Every HTTP request of the tests goes through this proxy (http_proxy's part); To(port) points it
    // at an update server, loopback addresses bypass it.
    internal static readonly WebProxy proxy = new WebProxy((Uri)null, true);

    [ModuleInitializer]
    internal static void UseProxy()
    {
        HttpClient.DefaultProxy = proxy;
    }

    readonly Stubs.UpdateServer server = new Stubs.UpdateServer();
    readonly string www = Path.Combine(Path.GetTempPath(), "lygame-tests-" + Environment.ProcessId, "www");
    const string Res = "LyGame/Android/res-1.0.1/";

    public StartTests()
    {
        TestEngine.Reset();
        if (Directory.Exists(www)) Directory.Delete(www, true);
        foreach (string f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "www"), "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(www, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "www"), f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
    }

    public void Dispose()
    {
        server.Stop();
        proxy.Address = null;
    }

    // Starts the first scene as the player does and runs frames until the Hall's Lua is started or
    // the seconds are out; gives the log of this start.
    static string[] RunStart(Func<bool> until = null, double seconds = 20)
    {
        new GameObject("LyInit").AddComponent<Jalnetix.LyInit>();
        return Run(until ?? (() => TestEngine.Log.Any(l => l.Contains("OnResourceInited"))), seconds);
    }

    // Runs frames, paced a little, until the condition holds or the seconds are out; gives the log.
    static string[] Run(Func<bool> until, double seconds = 20)
    {
        var clock = Stopwatch.StartNew();
        while (!until() && clock.Elapsed.TotalSeconds < seconds)
        {
            EngineLoop.Step();
            Thread.Sleep(1);
        }
        lock (TestEngine.Log) return TestEngine.Log.ToArray();
    }

    [Fact]
    public void StartExtractsUpdatesAndOpensTheHallThenItsLuaAndASecondStartSkipsBoth()
    {
        // The served Hall 1.0.1 changes the scene bundle and adds a Lua bundle.
        Directory.CreateDirectory(www + "/" + Res + "lua");
        File.WriteAllText(www + "/" + Res + "lua/hall.unity3d", "@asset text Hall.lua\n" +
            "Hall = {}\n" +
            "function Hall.Back(word) print('Hall.Back ' .. word) return #word end\n" +
            "print('Hall Lua runs, Hall exists: ' .. tostring(LuaFramework.LuaHelper.GetResManager():IsExists('Hall')))\n");
        File.AppendAllText(www + "/" + Res + "files.txt", "Hall/lua/hall.unity3d|" + Util.md5file(www + "/" + Res + "lua/hall.unity3d") + "\n");
        server.Start(0, www);
        proxy.Address = new Uri("http://127.0.0.1:" + server.Port);

        string[] log = RunStart();

        Assert.Contains(log, l => l.Contains("UpdateExtract [ExComplete]"));
        Assert.Contains(log, l => l.Contains("UpdateMessage [UpComplete]"));
        Assert.Equal(Util.md5file(www + "/" + Res + "hallscene.unity3d"), Util.md5file(Util.DataPath + "Hall/hallscene.unity3d"));
        Assert.Equal(File.ReadAllText(www + "/" + Res + "files.txt"), File.ReadAllText(Util.DataPath + "Hall/files.txt"));
        Assert.Equal(new[] { "LyGame-1.0.1" }, File.ReadAllLines(Util.DataPath + "version.txt"));
        // The loading panel showed the last message before the Hall opened.
        Assert.Equal("更新完成!!", Jalnetix.LoadProgress.Instance.messagelbl.text);
        Assert.Equal("HallScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Contains(log, l => l.Contains("OnResourceInited(\"Hall\", [Hall/lua/hall.unity3d])"));
        // The Hall's Lua ran (and called C#); C# calls back into it.
        Assert.Contains(log, l => l.Contains("Hall Lua runs, Hall exists: true"));
        Assert.Equal(7L, Convert.ToInt64(Util.CallMethod("Hall", "Back", "from C#")[0]));
        lock (TestEngine.Log) Assert.Contains(TestEngine.Log, l => l.Contains("Hall.Back from C#"));

        // A second start finds the Hall extracted and up to date.
        EngineLoop.Reset();
        TestEngine.Log.Clear();
        Application.logMessageReceived += (text, stack, type) => { lock (TestEngine.Log) TestEngine.Log.Add(type + ": " + text); };
        log = RunStart();
        Assert.DoesNotContain(log, l => l.Contains("UpdateExtract") || l.Contains("Updating"));
        Assert.Contains(log, l => l.Contains("检测完成!"));
        Assert.Equal("HallScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithTheUpdateServerDownTheStartStopsAtTheVersionCheck()
    {
        server.Start(0, www);
        proxy.Address = new Uri("http://127.0.0.1:" + server.Port);
        server.Stop();

        string[] log = RunStart(() => TestEngine.Log.Any(l => l.StartsWith("Error")));
        TestEngine.Step(30);

        Assert.Contains(log, l => l.StartsWith("Error: url:http://mdown.app-host.example/version_android.txt"));
        Assert.Equal("正在检测版本信息", Jalnetix.LoadProgress.Instance.messagelbl.text);
        Assert.False(Directory.Exists(Util.DataPath + "Hall"));
        Assert.NotEqual("HallScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

        // Once the server is back, a new check of the Hall runs.
        server.Start(0, www);
        proxy.Address = new Uri("http://127.0.0.1:" + server.Port);
        bool done = false;
        LuaHelper.GetResManager().CheckResource(() => done = true, "Hall");
        Run(() => done);
        Assert.True(done);
    }

    [Fact]
    public void VersionsCompareAsNumbersAndSaveTakesTheServersVersion()
    {
        Assert.False(VersionManager.ReadLocalVers());
        VersionManager.ReadLocalVers("LyGame-1.0.0\nFish-2.1.0\n");
        VersionManager.SetServerVers("app-1.3.0\r\nLyGame-1.0.1\r\nFish-2.1.0\r\n");
        Assert.False(VersionManager.CompareVer("Hall"));
        Assert.True(VersionManager.CompareVer("Fish"));
        Assert.True(VersionManager.CompareVer("app"));
        // A game the server doesn't list counts as 1.0.0; one not shipped and not recorded as 0.0.0.
        Assert.False(VersionManager.CompareVer("Nowhere"));

        Directory.CreateDirectory(Util.DataPath);
        VersionManager.Save("Hall");
        Assert.True(VersionManager.ReadLocalVers());
        Assert.True(VersionManager.CompareVer("Hall"));
        Assert.Equal(new[] { "Fish-2.1.0", "LyGame-1.0.1", "Nowhere-0.0.0" }, File.ReadAllLines(VersionManager.localVersionPath).OrderBy(l => l));
    }
}
