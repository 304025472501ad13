using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Starts a scene's Lua once the scene is open. The scene's Lua bundles are the entries its
    /// files.txt lists under lua/ (paths under Util.DataPath, e.g. "Hall/lua/hall.unity3d"); they
    /// are added to LuaManager's loader and the module named after the scene (e.g. "Hall") is run.
    /// </summary>
    public class GameManager : Manager
    {
        private Dictionary<string, List<AssetBundle>> mLuaBundles = new Dictionary<string, List<AssetBundle>>();

        public void OnResourceInited(string name, string[] luaFiles)
        {
            Debug.Log(string.Format("OnResourceInited(\"{0}\", [{1}])", name, string.Join(", ", luaFiles)));
            ClearLuaBundls(name);
            if (luaFiles.Length == 0) return;
            LuaManager lua = facade.GetManager<LuaManager>();
            List<AssetBundle> bundles = new List<AssetBundle>();
            for (int i = 0; i < luaFiles.Length; i++)
            {
                AssetBundle bundle = AssetBundle.LoadFromFile(Util.DataPath + luaFiles[i].Trim());
                if (bundle == null) continue;
                bundles.Add(bundle);
                lua.AddBundle(bundle);
            }
            mLuaBundles[name] = bundles;
            lua.DoFile(name);
        }

        public void ClearLuaBundls(string name)
        {
            List<AssetBundle> bundles;
            if (!mLuaBundles.TryGetValue(name, out bundles)) return;
            LuaManager lua = facade.GetManager<LuaManager>();
            for (int i = 0; i < bundles.Count; i++)
            {
                lua.RemoveBundle(bundles[i]);
                bundles[i].Unload(true);
            }
            mLuaBundles.Remove(name);
        }
    }
}
