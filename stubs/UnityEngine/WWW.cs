// Stands in for Unity's WWW, WWWForm and AsyncOperation: file:// reads a file, http(s):// is a real request.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();   // honours http_proxy / https_proxy / no_proxy
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        volatile float loaded;
        byte[] data;
        string failure;
        AssetBundle bundle;

        public WWW(string url) : this(url, (byte[])null) { }

        // A POST of the form's fields, url-encoded.
        public WWW(string url, WWWForm form) : this(url, form.data) { }

        WWW(string url, byte[] postData)
        {
            this.url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                // Unlike Unity's WWW, which loads file URLs in the background, this stub reads the
                // file inside the constructor, so isDone is already true when the constructor
                // returns.
                string path = FilePath(url);
                if (File.Exists(path)) data = File.ReadAllBytes(path);
                else failure = "Couldn't open file " + path;
                Finish();
            }
            else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                Task.Run(() => Request(postData));
            else
            {
                failure = "<url> malformed";
                Finish();
            }
        }

        // "file:///a/b" and "file:////a/b" both name /a/b.
        static string FilePath(string url)
        {
            string p = Uri.UnescapeDataString(url.Substring(7));
            return "/" + p.TrimStart('/');
        }

        async Task Request(byte[] postData)
        {
            try
            {
                var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                using HttpResponseMessage resp = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cancel.Token);
                long total = resp.Content.Headers.ContentLength ?? -1;
                var ms = new MemoryStream();
                using (Stream s = await resp.Content.ReadAsStreamAsync(cancel.Token))
                {
                    var buf = new byte[16384];
                    int n;
                    while ((n = await s.ReadAsync(buf, 0, buf.Length, cancel.Token)) > 0)
                    {
                        ms.Write(buf, 0, n);
                        if (total > 0) loaded = Math.Min(0.99f, (float)ms.Length / total);
                    }
                }
                data = ms.ToArray();
                if (!resp.IsSuccessStatusCode) failure = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e)
            {
                failure = e is OperationCanceledException ? "aborted" : (e.InnerException ?? e).Message;
            }
            Finish();
        }

        void Finish()
        {
            if (data == null) data = new byte[0];
            loaded = 1f;
            done = true;
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public float progress { get { return loaded; } }
        public override bool keepWaiting { get { return !done; } }
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }

        public string text
        {
            get
            {
                if (!done) return "";
                string s = Encoding.UTF8.GetString(data);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        // The bundle held in the downloaded text (see AssetText.cs); the same object on every read.
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle is null && done && failure == null)
                {
                    string source = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Path.GetFullPath(FilePath(url)) : url.Split('?')[0];
                    // Unity's WWW loads the downloaded bytes as a binary asset bundle; this stub
                    // parses the UTF-8 text with AssetBundle.FromText instead, passing the file's
                    // full path or the URL without its query as the source.
                    bundle = AssetBundle.FromText(text, source);
                }
                return bundle;
            }
        }

        public void Dispose()
        {
            if (!done) cancel.Cancel();
        }
    }

    // A form posted by WWW: fields url-encoded as "a=1&b=2".
    public partial class WWWForm
    {
        readonly StringBuilder body = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (body.Length > 0) body.Append('&');
            body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }

        internal byte[] data { get { return Encoding.UTF8.GetBytes(body.ToString()); } }
    }

    // A background operation (scene load/unload, unloading assets); a coroutine waits on it with yield return.
    public partial class AsyncOperation : YieldInstruction, IKeepWaiting
    {
        internal Func<float> poll;             // progress 0..1 of the work; 1 = done

        internal static AsyncOperation Done()
        {
            return new AsyncOperation { poll = () => 1f };
        }

        public bool isDone { get { return progress >= 1f; } }
        public float progress { get { return poll == null ? 1f : poll(); } }
        bool IKeepWaiting.keepWaiting { get { return !isDone; } }
    }
}
