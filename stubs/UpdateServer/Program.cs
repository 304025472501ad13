// Stand-in for the game's update web server: serves the static files of a folder for any host name.
//
// Usage: UpdateServer PORT [FOLDER]   (FOLDER defaults to www/ beside the program, copied from stubs/UpdateServer/www/)
// Runs reach it through http_proxy=http://127.0.0.1:PORT, so requests come in proxy form
// ("GET http://<any host>/path?v=... HTTP/1.1"); the host and the query are ignored, the path is the file.
//
// Layout of the folder (the URLs of LuaFramework/AppConst.cs and ResourceManager.cs):
//   version_android.txt                    app and game versions, one "name-x.y.z" a line ("app-1.3.0", "LyGame-1.0.0"
//                                          for the Hall, "<Game>-x.y.z" for the others), read by VersionManager.SetServerVers
//   LyGame/Android/res-<ver>/files.txt     the Hall's file list at version <ver>: "Hall/<file>|<md5>" a line
//   LyGame/Android/res-<ver>/<file>        each listed file, without its first folder ("Hall/lua/x.unity3d" -> "lua/x.unity3d")
//   <Game>/Android/res-<ver>/...           the same for another game
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Stubs
{
    public class UpdateServer
    {
        HttpListener listener;
        string root;

        /// <summary>The port it listens on (the free one it picked when started with port 0).</summary>
        public int Port { get; private set; }

        /// <summary>Serves folder on every address of this machine, at port (0: a free port).</summary>
        public void Start(int port, string folder)
        {
            root = Path.GetFullPath(folder);
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            var l = listener;   // Stop may clear the field before the thread runs
            new Thread(() => Loop(l)) { IsBackground = true, Name = "UpdateServer" }.Start();
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
        }

        void Loop(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            var res = ctx.Response;
            try
            {
                string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/')));
                bool ok = ctx.Request.HttpMethod == "GET" && path.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(path);
                Console.WriteLine("UpdateServer: {0} {1} -> {2}", ctx.Request.HttpMethod, ctx.Request.Url, ok ? 200 : 404);
                if (!ok)
                {
                    res.StatusCode = 404;
                }
                else
                {
                    byte[] body = File.ReadAllBytes(path);
                    res.ContentType = "application/octet-stream";
                    res.ContentLength64 = body.Length;
                    res.OutputStream.Write(body, 0, body.Length);
                }
                res.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("UpdateServer: " + e.Message);
                try { res.Abort(); } catch (Exception) { }   // the listener may be closed already
            }
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            int port = 0;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: UpdateServer PORT [FOLDER]");
                Environment.Exit(2);
            }
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "www");
            var server = new UpdateServer();
            server.Start(port, folder);
            Console.WriteLine("UpdateServer: serving {0} at port {1} for any host", Path.GetFullPath(folder), server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
