using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace LuaFramework
{
    /// <summary>
    /// Owns the one LuaState. Lua modules come from asset bundles: a bundle's text assets named
    /// "*.lua" are its modules. Once a bundle is added, `require "logic.net"` and DoFile("logic/net")
    /// find "logic/net.lua" in it, or else an asset named "net.lua"; the last bundle added wins.
    /// </summary>
    public class LuaManager : Manager
    {
        private LuaState lua;
        private List<AssetBundle> mBundles = new List<AssetBundle>();

        void Awake()
        {
            lua = new LuaState();
            lua.Loader = LoadFile;
            LuaBinder.Bind(lua);
            DelegateFactory.Init();
            lua.Start();
        }

        public void AddBundle(AssetBundle bundle)
        {
            if (!mBundles.Contains(bundle)) mBundles.Add(bundle);
        }

        public void RemoveBundle(AssetBundle bundle)
        {
            mBundles.Remove(bundle);
        }

        private byte[] LoadFile(string name)
        {
            string path = name.EndsWith(".lua") ? name : name.Replace('.', '/') + ".lua";
            string file = path.Substring(path.LastIndexOf('/') + 1);
            for (int i = mBundles.Count - 1; i >= 0; i--)
            {
                TextAsset text = mBundles[i].LoadAsset<TextAsset>(path);
                if (text == null) text = mBundles[i].LoadAsset<TextAsset>(file);
                if (text != null) return text.bytes;
            }
            return null;
        }

        /// <summary>Runs a Lua file from the added bundles; a Lua error throws LuaException.</summary>
        public object[] DoFile(string filename)
        {
            return lua.DoFile(filename);
        }

        /// <summary>
        /// Calls the Lua function reached by a dotted name (e.g. "Hall.OnHandler") with args and
        /// returns its results; null when there is no such function.
        /// </summary>
        public object[] CallFunction(string funcName, params object[] args)
        {
            LuaFunction func = lua.GetFunction(funcName);
            if (func == null) return null;
            object[] result = func.Call(args);
            func.Dispose();
            return result;
        }

        void OnDestroy()
        {
            if (lua != null) lua.Dispose();
            lua = null;
        }
    }
}
