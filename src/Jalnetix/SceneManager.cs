/*
 * Loads scenes from asset bundles under Util.DataPath and keeps their names on a stack, so
 * QuitScene can unload the most recent one. An open pushes the name, then starts a coroutine. The
 * coroutine pushes a ResourceManager level, loads the folder's manifest and the scene bundle's
 * dependencies, loads and activates the scene, and runs the Lua callback. It then hands the Lua
 * file list from files.txt to the game manager. QuitScene undoes this in order: it pops the name,
 * unloads the scene, pops the resource level and clears that scene's Lua bundles.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using LuaFramework;

/// <summary>
/// 这个类的主要作用是加载场景，目前主要采用异步加载方式
/// </summary>
namespace Jalnetix
{
    public class SceneManager : MonoBehaviour
    {

        private static SceneManager instance;

        public static string currenSceneName = string.Empty;
        /// <summary>
        /// Reuses a GameObject named SceneManager if one exists; otherwise it creates one that
        /// survives scene changes.
        /// </summary>
        public static SceneManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = GameObject.Find("SceneManager");
                    if (go)
                    {
                        instance = GameObject.Find("SceneManager").AddComponent<SceneManager>();
                    }
                    else
                    {
                        instance = new GameObject("SceneManager").AddComponent<SceneManager>();
                        DontDestroyOnLoad(instance.gameObject);
                    }
                }
                return instance;
            }
        }

        private ResourceManager mResManager;

        public void AsyncOpenScene(string name)
        {
            AsyncOpenScene(name, null, LoadSceneMode.Single);
        }

        public void AsyncOpenScene(string name, LuaFunction func)
        {
            AsyncOpenScene(name, func, LoadSceneMode.Single);
        }

        public void LoadGameScene(string name, LuaFunction func)
        {
            AsyncOpenScene(name, func, LoadSceneMode.Additive);
        }

        private LoadSceneMode mLoadMode = LoadSceneMode.Single;
        /// <summary>
        /// Names are pushed before loading finishes and stay even when the load fails, so
        /// currenSceneName and QuitScene follow requests, not confirmed loads.
        /// </summary>
        Stack<string> mSceneName = new Stack<string>();

        public void AsyncOpenScene(string name, LuaFunction func, LoadSceneMode mode)
        {
            mSceneName.Push(name);
            currenSceneName = name;
            StartCoroutine(AsyncLoadScene(name, func, mode));
        }
        IEnumerator AsyncLoadScene(string name, LuaFunction onLoad, LoadSceneMode mode)
        {
            if (!mResManager)
            {
                mResManager = LuaHelper.GetResManager();
            }
            // Comes before the manifest and dependency loads, so QuitScene's Pop matches it even
            // when the open fails.
            mResManager.Push();//推入子对象
            string sname = name + "Scene";
            string root = "file:///" + Util.DataPath;
            string manifestpath = string.Format("{0}{1}/{2}", root, name, name);
            WWW www = new WWW(manifestpath);
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("找不到" + manifestpath + "文件   " + www.error);
                yield break;
            }
            AssetBundleManifest manifest = www.assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            // Unload(false) drops the bundle but keeps the manifest object already loaded from it.
            www.assetBundle.Unload(false);
            www.Dispose();


            string bname = string.Empty;
            if (manifest)
            {
                string[] dependencies = manifest.GetAllDependencies(sname.ToLower() + ".unity3d");

                for (int i = 0; i < dependencies.Length; ++i)
                {
                    // ResourceManager is given bundle names without the .unity3d extension.
                    bname = dependencies[i].Replace(".unity3d", string.Empty);
                    mResManager.LoadBundle(bname);
                }
            }
            WWW swww = new WWW(root + name + "/" + sname.ToLower() + ".unity3d");
            yield return swww;

            if (swww.error != null)
            {
                Debug.LogError("打开场景失败!   " + swww.error);
                swww.Dispose();
                yield break;
            }
            // The scene bundle stays loaded until LoadSceneAsync has finished; it is unloaded at
            // the end, or earlier when files.txt fails.
            AssetBundle sbundle = swww.assetBundle;
            swww.Dispose();
            AsyncOperation loadOperation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sname, mode);
            yield return loadOperation;


            // In Additive mode a loaded scene is not active by default; making it active sends
            // newly created objects and lighting settings to it.
            bool result = UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName(sname));
            Debug.Log("SetSceneActive result:" + result);
            if (onLoad != null)
            {
                // Runs before files.txt is read, so the callback cannot rely on OnResourceInited
                // having happened.
                onLoad.Call();
            }
            string[] luares = null;
            string fileurl = root + name + "/files.txt";
            using (WWW fwww = new WWW(fileurl))
            {
                yield return fwww;
                if (fwww.error != null)
                {
                    sbundle.Unload(false);
                    yield break;
                }
                string[] files = fwww.text.Split('\n');
                List<string> luaFiles = new List<string>();
                for (int i = 0; i < files.Length; i++)
                {
                    // Keeps lines whose path contains lua/ and takes the text before the first
                    // '|', e.g. "lua/a.lua|x" yields "lua/a.lua".
                    if (files[i].Contains("lua/"))
                    {
                        luaFiles.Add(files[i].Split('|')[0]);
                    }
                }
                luares = luaFiles.ToArray();
            }
            // When files.txt cannot be read the coroutine stops above, so the game manager is
            // never told about this scene's resources.
            LuaHelper.GetGameManager().OnResourceInited(name, luares);

            sbundle.Unload(false);
        }

        public void QuitScene(LuaFunction func)
        {
            // With an empty stack nothing happens and func is not called.
            if (mSceneName.Count > 0)
            {
                string curr = mSceneName.Pop();
                UnityEngine.SceneManagement.SceneManager.UnloadScene(curr + "Scene");
                mResManager.Pop();

                LuaHelper.GetGameManager().ClearLuaBundls(curr);
                // The previous scene on the stack becomes current, or an empty string once the
                // last one is closed.
                currenSceneName = mSceneName.Count > 0 ? mSceneName.Peek() : string.Empty;
                if (func != null)
                {
                    func.Call();
                }
            }
        }
    }
}
