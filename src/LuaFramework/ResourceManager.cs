/*
 * Loads asset bundles into per-scene caches kept on a stack, and brings each named game's
 * resources up to date. CheckResource queues a name, and the first queued name starts an
 * app-version check that can download and open a new APK. Each name then either has its files
 * copied out of the app package (when no local files.txt exists) and is then updated, or is
 * updated directly by comparing server md5 values with local files. OnUpdateComplete moves on to
 * the next queued name and, once the queue is empty, runs the callbacks gathered in onInit; a
 * failure clears the queue. Progress and errors are sent as MessageDetails through facade
 * commands.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace LuaFramework
{
    public class ResourceManager : Manager
    {
        public const string PUBLICRESNAME = "public";
        public const string PUBLICRESSAVEFOLDER = "Hall/public";

        /// <summary>
        /// Cached "public" bundle from the data folder, kept apart from the scene stack and
        /// unloaded together with its assets in OnDestroy.
        /// </summary>
        private AssetBundle mPubBundle;
        /// <summary>
        /// Save paths whose downloads have finished. UpdateResource clears it when it starts and
        /// polls it through IsDownOK.
        /// </summary>
        List<string> downloadFiles = new List<string>();
        /// <summary>
        /// True while UpdateResource runs; OnUpdateComplete resets it for both outcomes.
        /// </summary>
        public bool downloading = false;

        /// <summary>
        /// 每个场景下保存了自己的资源
        /// </summary>
        private Stack<Dictionary<string, AssetBundle>> mLoadRes = new Stack<Dictionary<string, AssetBundle>>();
        /// <summary>
        /// Callbacks that initialize runs after the last queued name has finished.
        /// </summary>
        private Action onInit;
        /// <summary>
        /// Set after one successful app-version check; from then on OnCheckAppVersion passes
        /// straight to its callback.
        /// </summary>
        private bool checkedAppVer = false;
        /// <summary>
        /// Names waiting for a resource check. The head is the one being processed, and it is
        /// dequeued only on success.
        /// </summary>
        private Queue<string> mDownloadTask = new Queue<string>();
        /// <summary>
        /// The top dictionary of mLoadRes, where LoadBundle caches. It stays null until Push runs,
        /// so LoadBundle and InitBundles need a Push first.
        /// </summary>
        private Dictionary<string, AssetBundle> mBundles;
        static Dictionary<string, int> fl;

        public void initialize()
        {
            if (onInit != null) onInit();
        }

        /// <summary>
        /// Opens a new cache scope. Later loads go into it, while earlier scopes keep their
        /// bundles.
        /// </summary>
        public void Push()
        {
            //添加
            Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
            this.mLoadRes.Push(bundles);
            mBundles = bundles;    
        }

        public void Pop()
        {
            // Calls on an empty stack do nothing.
            if (this.mLoadRes.Count > 0)
            {
                //当卸载时先释放原本资源   加载的资源进行卸载
                foreach (var asset in mBundles.Values)
                {
                    // Unload(false) frees the bundles but leaves assets already loaded from them
                    // alive.
                    asset.Unload(false);
                }
                mBundles.Clear();
                this.mLoadRes.Pop();
                // The cache falls back to the previous scope, or to a fresh empty one once the
                // stack is empty.
                mBundles = mLoadRes.Count > 0 ? mLoadRes.Peek() : new Dictionary<string, AssetBundle>();
            }
        }

        /// <summary>
        /// 一个bundle只存储一类资源或者一个动画
        /// </summary>
        /// <param name="name">ab name</param>
        public AssetBundle LoadBundle(string name)
        {
            // Keys are lowercase: "Hall/Card" is cached as "hall/card" and read from ResPath +
            // "hall/card.unity3d".
            name = name.ToLower();
            if (mBundles.ContainsKey(name))
            {
                return mBundles[name];
            }
            var path = Util.ResPath + name.ToLower() + ".unity3d";
            var bundle = AssetBundle.LoadFromFile(path);
            // A failed load returns null without being cached, so a later call tries the file
            // again.
            if (bundle) mBundles.Add(name, bundle);
            return bundle;
        }

        public AssetBundle LoadPublicBundle()
        {
            if(mPubBundle){
                return mPubBundle;
            }
            // The path is DataPath + "Hall/public.unity3d". A missing file stores null, so the
            // next call checks again.
            var path = Util.DataPath + PUBLICRESSAVEFOLDER + ".unity3d";
            AssetBundle ab = File.Exists(path) ? AssetBundle.LoadFromFile(path):null;
            mPubBundle = ab;
            return ab;
        }
        public bool IsExists(string res)
        {
            // A game counts as present only when DataPath/res/files.txt exists; ExtractResource
            // and UpdateResource write that file.
            return Directory.Exists(Util.DataPath) && Directory.Exists(Util.DataPath + res) && File.Exists(Util.DataPath + res + "/files.txt");
        }

        public bool FindDownloadTask(string name)
        {
            if (mDownloadTask.Count == 0) return false;
           return mDownloadTask.Contains(name);
        }

        public void CheckResource(Action func, string name)
        {
            // A name already in the queue, including the one running, is ignored and its func is
            // dropped.
            if (FindDownloadTask(name))
            {
                return;
            }
            mDownloadTask.Enqueue(name);
            if (mDownloadTask.Count > 1)
            {
                // Queued behind a running check: called with the others once the queue is done.
                this.onInit += func;
                return;
            }
            // The first name replaces any earlier handlers, then runs the app check, which calls
            // CheckVersionCallBack.
            this.onInit = func;
            StartCoroutine(OnCheckAppVersion(name, CheckVersionCallBack));
        }

        /// <summary>
        /// Chooses extraction for a game with no local files.txt and a direct update otherwise;
        /// both paths end in UpdateResource.
        /// </summary>
        private void CheckVersionCallBack(string name)
        {
            if (!IsExists(name))
            {
                StartCoroutine(ExtractResource(name));
                return;
            }
            StartCoroutine(UpdateResource(name));
        }

        IEnumerator ExtractResource(string name)
        {
            string dataPath = Util.DataPath;
            string resPath = Util.AppContentPath();
            List<string> files = new List<string>();
            MessageDetails message = new MessageDetails("正在释放资源", ResMsgType.Extract);

            //资源存储的目录
            string gamePath = dataPath + name + "/";
            if (!Directory.Exists(gamePath))
            {
                Directory.CreateDirectory(gamePath);
            }
            #region 拷贝到本地
            // The package's list for the game is copied to DataPath/name/files.txt, replacing any
            // older copy.
            string infile = resPath + name + "/files.txt";
            string outfile = gamePath + "files.txt";

            if (File.Exists(outfile))
            {
                File.Delete(outfile);
            }
            message.name = name;
            facade.SendMessageCommand("UpdateExtract", message);

            bool haveInfile = true;
            // On Android the app content sits inside the APK, so reads go through WWW instead of
            // File.
            if (Application.platform == RuntimePlatform.Android)
            {
                WWW www = new WWW(infile);
                yield return www;
                if (www.error != null )
                {
                    Debug.LogError(www.error);
                    haveInfile = false;
                }
                if (www.isDone) { File.WriteAllBytes(outfile, www.bytes); }
                yield return 0;
            }
            else
            {
                haveInfile = File.Exists(infile);
                if (haveInfile)
                {
                    File.Copy(infile, outfile, true);
                }
            }
            // With no list in the package, extraction is skipped and everything is fetched from
            // the server.
            if (!haveInfile)
            {
                StartCoroutine(UpdateResource(name));
                yield break;
            }
            yield return new WaitForEndOfFrame();
            #endregion

            files.AddRange(File.ReadAllLines(outfile));
            message.msgType = ResMsgType.Extracting;
            for (int i = 0; i < files.Count; i++)
            {
                // Each line starts "path|...". The path is relative to both the content root and
                // the data root, and a path that resolves outside DataPath is logged and skipped.
                string[] keyValue = files[i].Split('|');
                string inRes = resPath + keyValue[0];
                string outRes = dataPath + keyValue[0];
                if (!IsInsideFolder(dataPath, outRes))
                {
                    Debug.LogError(string.Format("Invalid resource path: {0}", keyValue[0]));
                    continue;
                }
                // Progress is the share of lines before this one: line index 3 of 10 reports 0.3,
                // shown as 30%.
                message.progress = Util.Float((float)i / (float)files.Count);
                message.msg = string.Format("正在释放资源 {0}%", message.progress * 100f);
                facade.SendMessageCommand("UpdateExtract", message);

                string dir = Path.GetDirectoryName(outRes);
                if (!Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
                if (Application.platform == RuntimePlatform.Android )
                {
                    WWW www = new WWW(inRes);
                    yield return www;

                    if (www.error != null) Debug.LogError(www.error);
                    else if (www.isDone) { 
                        File.WriteAllBytes(outRes, www.bytes);
                    }
                    yield return 0;
                }
                else
                {
                    if (File.Exists(outRes)) File.Delete(outRes);
                    File.Copy(inRes, outRes, true);
                }
                yield return new WaitForEndOfFrame();
            }
            message.msg = "资源释放完成!!!";
            message.progress = 1.0f;
            message.msgType = ResMsgType.ExComplete;
            facade.SendMessageCommand("UpdateExtract", message);
            yield return new WaitForEndOfFrame();
            // The update pass runs even after a full extraction, so server files that differ
            // replace the packaged ones.
            StartCoroutine(UpdateResource(name));
        }

        IEnumerator UpdateResource(string name)
        {
            downloading = true;
            this.downloadFiles.Clear();
            string dataPath = Util.DataPath;   //数据目录
            string gamePath = dataPath + name + "/"; //游戏目录  
            string random = DateTime.Now.ToString("yyyyMMddHHmmss");
            MessageDetails message = new MessageDetails("正在检测更新", ResMsgType.CheckUpdate);
            message.name = name;
            facade.SendMessageCommand("UpdateMessage", message);
            List<string> upUrl = new List<string>();
            List<string> saveUrl = new List<string>();
            //检查游戏目录
            gamePath = dataPath + name + "/";
            // When CompareVer returns true, success is reported under the "UpdateEroor" command
            // and no list is fetched.
            if (VersionManager.CompareVer(name))
            {
                message.msg = "检测完成!";
                message.progress = .0f;
                message.msgType = ResMsgType.UpComplete;
                facade.SendMessageCommand("UpdateEroor", message);
                OnUpdateComplete(true);
                yield break;
            }
            // While isVerify is set, the local version string picks the server folder; otherwise
            // the server's does. URLs take the form GetWebUrl(name) + "res-<ver>/".
            string resver = AppConst.isVerify ? VersionManager.GetLocalVerStr(name): VersionManager.GetServerVerStr(name);
            string url = AppConst.GetWebUrl(name) + "res-" + resver + "/";
            // The ?v=timestamp query gives the list and every file a different URL on each run.
            string listUrl = url + "files.txt?v=" + random;

            WWW www = new WWW(listUrl);
            yield return www;
            if (www.error != null)
            {
                message.msg = "更新失败,请稍后再试!";
                message.progress = .0f;
                message.msgType = ResMsgType.Error;
                facade.SendMessageCommand("UpdateEroor", message);
                Debug.LogError(string.Format("DownLoad files.txt error!!  \nurl:{0}  \nerror:{1}", www.url, www.error));
                OnUpdateComplete(false);
                yield break;
            }

            if (!Directory.Exists(gamePath)) { Directory.CreateDirectory(gamePath); }
            // The new list is saved before any download starts, so IsExists already reports the
            // game as present.
            File.WriteAllBytes(gamePath + "files.txt", www.bytes);
            string filesText = www.text;
            string[] files = filesText.Split('\n');

            for (int i = 0; i < files.Length; i++)
            {
                if (string.IsNullOrEmpty(files[i])) continue;
                string[] keyValue = files[i].Split('|');
                string f = keyValue[0];
                string localfile = (dataPath + f).Trim();
                if (!IsInsideFolder(dataPath, localfile))
                {
                    Debug.LogError(string.Format("Invalid resource path: {0}", f));
                    continue;
                }
                string path = Path.GetDirectoryName(localfile);
                if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
                string fileUrl = url + keyValue[0] + "?v=" + random;
                // The download URL drops the first path segment: "hall/ui/main.unity3d" is fetched
                // from url + "ui/main.unity3d?v=..." but saved to DataPath +
                // "hall/ui/main.unity3d".
                int pos = keyValue[0].IndexOf('/');
                if (pos != -1)
                {
                    fileUrl = url + keyValue[0].Substring(pos + 1) + "?v=" + random;
                }
                // Files missing locally are fetched. Existing ones are fetched only when their md5
                // differs from the line's second field, and the stale copy is deleted first.
                bool canUpdate = !File.Exists(localfile);
                if (!canUpdate)
                {
                    string remoteMd5 = keyValue[1].Trim();
                    string localMd5 = Util.md5file(localfile);
                    canUpdate = !remoteMd5.Equals(localMd5);
                    if (canUpdate) File.Delete(localfile);
                }
                if (canUpdate)
                {
                    upUrl.Add(fileUrl);
                    saveUrl.Add(localfile);
                }
            }
            message.msgType = ResMsgType.Updating;
            message.progress = .0f;
            message.msg = "正在更新...";
            facade.SendMessageCommand("UpdateMessage", message);

            // Downloads run one at a time. Each one waits, polling once a frame, until its save
            // path appears in downloadFiles through OnDownLoadComplete. Only an unreachable
            // network ends the wait early, and that fails the whole update.
            for (var i = 0; i < upUrl.Count; i++)
            {
                var helper = new HttpHelper(saveUrl[i]);
                helper.AsyDownLoad(upUrl[i], OnDownLoadComplete);
                while (!IsDownOK(saveUrl[i]))
                {
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        message.progress = 0.0f;
                        message.msg = "更新失败，请检查您的网络!";
                        message.msgType = ResMsgType.Error;
                        facade.SendMessageCommand("UpdateMessage", message);
                        OnUpdateComplete(false);
                        yield break;
                    }
                    message.progress = GetProgress(i, upUrl.Count, helper.progress);
                    message.msg = string.Format("正在更新资源  {0}%", (message.progress * 100f).ToString("0.0"));
                    facade.SendMessageCommand("UpdateMessage", message);
                    yield return new WaitForEndOfFrame();
                }
            }
            yield return new WaitForEndOfFrame();
            message.msg = "更新完成!!";
            message.progress = 1.0f;
            message.msgType = ResMsgType.UpComplete;
            // Versions are saved only after every listed download has finished.
            VersionManager.Save(name);
            facade.SendMessageCommand("UpdateMessage", message);
            OnUpdateComplete(true);
        }

        void OnUpdateComplete(bool completed)
        {
            downloading = false;
            if (completed)
            {
                Jalnetix.LoadProgress.Instance.ignoreUpdate = true;
                // The next name goes straight to CheckVersionCallBack and skips the app check;
                // onInit runs when no names remain. On failure every queued name is dropped and
                // onInit is not called.
                string name = mDownloadTask.Dequeue();
                Debug.Log(string.Format("name:{0} download is completed!!", name));
                if (mDownloadTask.Count > 0)
                {
                    string next = mDownloadTask.Peek();
                    CheckVersionCallBack(next);
                }
                else
                {
                    initialize();
                }
            }
            else
            {
                mDownloadTask.Clear();
            }
        }

        private static bool IsInsideFolder(string baseDir, string file)
        {
            // The base is made absolute with exactly one trailing separator, so "/data" accepts
            // "/data/a.txt" but rejects "/database/a.txt" and "/data/../x". The comparison is
            // case-sensitive.
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(file);
            return full.StartsWith(root, StringComparison.Ordinal);
        }

        float GetProgress(float index, float count, double progress)
        {
            // Each file gets an equal slice: index 2 of 4 at a helper progress of 0.5 gives 2/4 +
            // 0.5/4 = 0.625.
            return (float)(index / count + (1f/count) * progress);
        }

        void OnDownLoadComplete(string file)
        {
            downloadFiles.Add(file);
        }

        bool IsDownOK(string file)
        {
            return downloadFiles.Contains(file);
        }

        /// <summary>
        /// Hands the download to ThreadManager, whose "UpdateDownload" answer reaches
        /// OnThreadCompleted carrying the file path.
        /// </summary>
        void BeginDownload(string url, string file)
        {
            //线程下载
            object[] param = new object[2] { url, file };

            ThreadEvent ev = new ThreadEvent();
            ev.Key = "UpdateDownload";
            ev.evParams.AddRange(param);
            //通知线程管理器
            ThreadManager.AddEvent(ev, OnThreadCompleted);   //线程完成
        }

        void OnThreadCompleted(NotiData data)
        {
            switch (data.evName)
            {
                case "UpdateExtract":  //解压一个完成
                    break;
                case "UpdateDownload":  //下载一个完成
                    // Feeds the same list that IsDownOK polls.
                    downloadFiles.Add(data.evParam.ToString()); //保存已下载文件
                    break;
                case "UpdateProgress":  //下载文件进度
                    facade.SendMessageCommand("UpdateProgress", new MessageDetails("正在下载", ResMsgType.Updating, (float)data.evProgress));
                    break;
            }
        }

        public void CheckUpdate(LuaFunction func, string[] games)
        {
            StartCoroutine(OnCheckUpdate(func, games));
        }

        /// <summary>
        /// Reports one int per game to Lua: 0 for current, 1 for not present locally, 2 for a
        /// version that differs from the server's (2 overwrites 1). Games at index 0 and 1 are
        /// always treated as present.
        /// </summary>
        IEnumerator OnCheckUpdate(LuaFunction func, string[] games)
        {
            string random = DateTime.Now.ToString("yyyyMMddHHmmss");
            int[] result = new int[games.Length];
            bool isExists = false;
            if (!VersionManager.ReadLocalVers())
            {
                string localstr = VersionManager.appContentVersionPath;
                if (Application.platform != RuntimePlatform.Android)
                {
                    localstr = "file:///" + localstr;
                }
                WWW lwww = new WWW(localstr);
                yield return lwww;
                if (lwww.error == null)
                {
                    VersionManager.ReadLocalVers(lwww.text);
                }
            }
            WWW www = null;
            www = new WWW(AppConst.GetVersinUrl(random));
            if (www != null)
            {
                yield return www;
                if (www.error != null)
                {
                    Debug.LogError(www.error);
                    // Lua is called back with no result, so it knows the check failed.
                    if (func != null) func.Call();
                    yield break;
                }
                VersionManager.SetServerVers(www.text);
            }
            for (int i = 0; i < games.Length; i++)
            {
                string game = games[i];
                isExists = i > 1 ? IsExists(game) : true;
                if (!isExists)
                {
                    result[i] = 1;
                }
                if (!VersionManager.CompareVer(game))
                {
                    result[i] = 2;
                }
                else
                {
                    // Only games that are current wait a frame.
                    yield return new WaitForEndOfFrame();
                }
            }
            if (func != null) func.Call<int[]>(result);
        }

        /// <summary>
        /// Replaces the current scope's contents using LoadBundle's key form: "Hall/Card.unity3d"
        /// becomes "hall/card". When names repeat, the first bundle wins.
        /// </summary>
        public void InitBundles(AssetBundle[] bundles)
        {
            mBundles.Clear();
            string name = string.Empty;
            for (int i = 0; i < bundles.Length; i++)
            {
                name = bundles[i].name.Replace(".unity3d", string.Empty).ToLower();
                if (!mBundles.ContainsKey(name))
                {
                    mBundles.Add(name, bundles[i]);
                }
            }
        }

        IEnumerator OnCheckAppVersion(string name,Action<string> func)
        {
            if (checkedAppVer)
            {
                if (func != null) func(name);
                yield break;
            }
            string dataPath = Util.DataPath;
            //资源存储的目录
            string gamePath = dataPath + name + "/";
            string random = DateTime.Now.ToString("yyyyMMddHHmmss");
            MessageDetails message = new MessageDetails("正在检测版本信息", ResMsgType.CheckUpdate);
            message.name = name;
            facade.SendMessageCommand("UpdateMessage", message);

            if (!VersionManager.ReadLocalVers())
            {
                string localstr = VersionManager.appContentVersionPath;
                if (Application.platform != RuntimePlatform.Android)
                {
                    localstr = "file:///" + localstr;
                }
                WWW lwww = new WWW(localstr);
                yield return lwww;
                if (lwww.error == null)
                {
                    VersionManager.ReadLocalVers(lwww.text);
                }
                else
                {
                    Debug.LogError(lwww.error);
                }
            }

            // Failing to fetch the server versions clears the task queue through
            // OnUpdateComplete(false).
            WWW verwww = new WWW(AppConst.GetVersinUrl(random));
            yield return verwww;
            if (verwww.error != null)
            {
                UnityEngine.Debug.LogError(string.Format("url:{0} error:{1}",verwww.url,verwww.error));
                OnUpdateComplete(false);
                yield break;
            }
            VersionManager.SetServerVers(verwww.text);
            int sver = VersionManager.GetServerVer("app");
            int cver = VersionManager.GetLocalVer("app");

            // Only the integer "app" entries are compared; a larger server number triggers the APK
            // download.
            if (sver > cver)
            {
                string ver = VersionManager.GetServerVerStr("app");
                string filePath = gamePath + "/files.txt";
                message.msgType = ResMsgType.Updating;
                using (WWW apkwww = new WWW(AppConst.GetApkUrl(ver, random)))
                {
                    // Progress is polled and sent each frame until it reaches 1, then the request
                    // itself is yielded so it completes.
                    while (apkwww.progress < 1f)
                    {
                        message.msg = string.Format("正在下载安装包  {0}%", (apkwww.progress * 100f).ToString("0.00"));
                        message.progress = apkwww.progress;
                        facade.SendMessageCommand("UpdateProgress", message);
                        yield return 0;
                    }
                    yield return apkwww;
                    if (apkwww.error != null)
                    {
                        message.msg = "安装包下载失败,请稍后再试!";
                        message.progress = .0f;
                        message.msgType = ResMsgType.Error;
                        facade.SendMessageCommand("UpdateEroor", message);
                        OnUpdateComplete(false);
                        yield break;
                    }
                    string apkpath = string.Format("{0}/{1}.apk", Application.persistentDataPath, "LyGame".ToLower());
                    File.WriteAllBytes(apkpath, apkwww.bytes);
                    // When the installer opens, the game's files.txt is deleted so that IsExists
                    // reports the game as missing, and the app quits. If opening fails, the check
                    // goes on to mark the app as checked and call func.
                    if (PluginManager.Instance.OpenApk(apkpath))
                    {
                        if (File.Exists(filePath)) File.Delete(filePath);
                        Application.Quit();
                        yield break;
                    }
                }
            }

            // isVerify is cleared before func runs, so an UpdateResource reached from here picks
            // the server version string.
            AppConst.isVerify = false;
            checkedAppVer = true;
            if (func != null) func(name);
        }

        private void OnDestroy()
        {
            if (mPubBundle != null)
            {
                // Unload(true) also destroys the assets loaded from the public bundle.
                this.mPubBundle.Unload(true);
            }
            Debug.Log("~ResourceManager was destroy!");
        }
    }
}
