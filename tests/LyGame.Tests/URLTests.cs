/*
 * Runs a local HttpListener on a free loopback port that answers each request with its method, raw
 * path and body, and holds back "/slow" until the release event is set, so a test can watch Lua's
 * loader while a request is still open. The Lua script's Keep closures store each callback's text
 * and attached argument in Web.got under a key. The tests call Web.Run or Web.Fail through
 * Util.CallMethod and step the engine until the "URLLoaderObj" object is gone. They then read the
 * results back with Web.Get. Dispose sets the release event before closing the listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

// J10: Lua's HTTP requests through URLLoadManager and URLLoader, against a server the test runs.
public class URLTests : IDisposable
{
    readonly HttpListener server = new HttpListener();
    /// <summary>
    /// Gates the "/slow" answer; the GET test sets it after checking progress, and Dispose sets it
    /// so no handler stays blocked.
    /// </summary>
    readonly ManualResetEventSlim release = new ManualResetEventSlim();
    readonly string url;

    // Answers every request with "METHOD path body"; "/slow" only once the test releases it.
    public URLTests()
    {
        // HttpListener prefixes must end with "/", so the base URL ends with one and Lua appends
        // bare paths such as "slow".
        url = "http://127.0.0.1:" + FreePort() + "/";
        server.Prefixes.Add(url);
        server.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                HttpListenerContext ctx;
                // GetContextAsync throws once Dispose closes the listener, and that ends the
                // accept loop.
                try { ctx = await server.GetContextAsync(); } catch (Exception) { return; }
                // Each request gets its own task, so a held "/slow" does not stop "/post" from
                // being answered.
                _ = Task.Run(() =>
                {
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    if (ctx.Request.RawUrl == "/slow") release.Wait();
                    // An empty body still leaves the separating space, e.g. "GET /slow ".
                    byte[] answer = System.Text.Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " " + body);
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                });
            }
        });
    }

    public void Dispose()
    {
        // The event is set before Close so a handler waiting on "/slow" can still write and close
        // its response.
        release.Set();
        server.Close();
    }

    static int FreePort()
    {
        // Port 0 makes the OS choose a free port; the probe is stopped so the server, or a refused
        // connection, can use that number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    const string Web = @"
Web = { got = {} }
local function Keep(key) return function(text, arg) Web.got[key] = text; Web.got[key .. 'Arg'] = arg end end
function Web.Run(base)
  local m = URLLoadManager.Instance
  Web.tag = { n = 5 }
  m:Load({ Url = base .. 'slow', Complete = Keep('get'), Error = Keep('getError'), AttachArg = 'g',
    Progress = function(p, arg) Web.got.progress = arg end })
  m:Load({ Url = base .. 'post', Method = 'POST', Complete = Keep('post'), AttachArg = Web.tag,
    Data = { { KEY = 'name', VALUE = '张 三' }, { KEY = 'msg', VALUE = 'a&b=c' }, { KEY = 'skipped' } } })
end
function Web.Fail(u) URLLoadManager.Instance:Load({ Url = u, Complete = Keep('ok'), Error = Keep('error'), AttachArg = 7 }) end
function Web.Get(key) return Web.got[key], Web.got[key .. 'Arg'] end
";

    /// <summary>
    /// The short sleep gives the background request time on each frame; the loader's GameObject
    /// existing is taken to mean it is still working.
    /// </summary>
    static bool Loading()
    {
        Thread.Sleep(1);
        return GameObject.Find("URLLoaderObj") != null;
    }

    [Fact]
    public void LuaGetsAndPostsTheFormAndItsCompleteReceivesTheBodyAndTheAttachedArgument()
    {
        LuaTests.Lua(("Web.lua", Web)).DoFile("Web");
        Util.CallMethod("Web", "Run", url);

        // The GET is still waiting on the server: Progress runs each frame with the attached argument.
        TestEngine.StepUntil(() => { Thread.Sleep(1); return Util.CallMethod("Web", "Get", "post")[0] != null; });
        // Two more frames while the GET is still held, so Progress has run with the attached
        // argument "g".
        TestEngine.Step(2);
        Assert.Equal(new object[] { null, null }, Util.CallMethod("Web", "Get", "get"));
        Assert.Equal("g", Util.CallMethod("Web", "Get", "progress")[0]);
        Assert.NotNull(GameObject.Find("URLLoaderObj"));
        release.Set();
        // Frames are stepped after the release until the loader object disappears, with a limit of
        // 10000.
        Assert.True(TestEngine.StepUntil(() => !Loading(), 10000));

        // No Method is a GET; a Data entry without VALUE is left out of the POST's form.
        Assert.Equal(new object[] { "GET /slow ", "g" }, Util.CallMethod("Web", "Get", "get"));
        object[] post = Util.CallMethod("Web", "Get", "post");
        // Each value is percent-encoded from its UTF-8 bytes, with the space as %20 and & and = as
        // %26 and %3D; the entry without VALUE is absent.
        Assert.Equal("POST /post name=%E5%BC%A0%20%E4%B8%89&msg=a%26b%3Dc", post[0]);
        // The Lua number may arrive as double or long, so Convert.ToInt64 makes the comparison
        // independent of that.
        Assert.Equal(5L, Convert.ToInt64(((LuaTable)post[1])["n"]));
    }

    // A closed port reaches Error with the attached argument, not Complete; the loader's object goes too.
    [Fact]
    public void ARequestToAClosedPortReachesError()
    {
        LuaTests.Lua(("Web.lua", Web)).DoFile("Web");
        // A fresh free port has no listener, so the connection is refused.
        Util.CallMethod("Web", "Fail", "http://127.0.0.1:" + FreePort() + "/x");
        Assert.True(TestEngine.StepUntil(() => !Loading(), 10000));

        object[] error = Util.CallMethod("Web", "Get", "error");
        Assert.False(string.IsNullOrEmpty((string)error[0]));
        Assert.Equal(7L, Convert.ToInt64(error[1]));
        Assert.Equal(new object[] { null, null }, Util.CallMethod("Web", "Get", "ok"));
    }
}
