using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using LuaInterface;

namespace LuaFramework
{
    public partial class Util
    {
        /// <summary>
        /// The writable folder the games' resources are kept in: "<persistentDataPath>/lygame/".
        /// </summary>
        public static string DataPath
        {
            get { return Application.persistentDataPath + "/" + AppConst.AppName.ToLower() + "/"; }
        }

        /// <summary>
        /// The folder of the current scene's bundles: DataPath + the scene's name, e.g. ".../Hall/".
        /// </summary>
        public static string ResPath
        {
            get { return DataPath + Jalnetix.SceneManager.currenSceneName + "/"; }
        }

        /// <summary>
        /// The content that ships with the app (StreamingAssets), with a trailing '/'.
        /// </summary>
        public static string AppContentPath()
        {
            return Application.streamingAssetsPath + "/";
        }

        /// <summary>
        /// The md5 of a file's bytes, as 32 lower-case hex digits (the form files.txt lists).
        /// </summary>
        public static string md5file(string file)
        {
            return Convert.ToHexStringLower(MD5.HashData(File.ReadAllBytes(file)));
        }

        public static float Float(object o)
        {
            return Convert.ToSingle(o);
        }

        /// <summary>
        /// The numbers at 1..n of a Lua table as bytes (tile values sent from Lua).
        /// </summary>
        public static byte[] GetBytes(LuaTable table)
        {
            object[] values = table.ToArray();
            byte[] bytes = new byte[values.Length];
            for (int i = 0; i < values.Length; i++) bytes[i] = Convert.ToByte(values[i]);
            return bytes;
        }

        /// <summary>
        /// The tables at 1..n of a Lua list, e.g. the fish infos of a trace message.
        /// </summary>
        public static LuaTable[] ToLuaArray(LuaTable table)
        {
            return Array.ConvertAll(table.ToArray(), o => (LuaTable)o);
        }

        public static Vector2[] LuaTableToVector2s(LuaTable table)
        {
            return Array.ConvertAll(table.ToArray(), o => (Vector2)ToVector3(o));
        }

        public static Vector3[] LuaTableToVector3s(LuaTable table)
        {
            return Array.ConvertAll(table.ToArray(), ToVector3);
        }

        /// <summary>
        /// A point of a Lua list: a table with x, y (and z, 0 if missing), as Lua writes vectors,
        /// or a Vector2/Vector3 that came from C#.
        /// </summary>
        static Vector3 ToVector3(object o)
        {
            LuaTable t = o as LuaTable;
            if (t == null) return o is Vector2 ? (Vector2)o : (Vector3)o;
            return new Vector3(Float(t["x"]), Float(t["y"]), Float(t["z"]));
        }

        public static void LogError(string str)
        {
            Debug.LogError(str);
        }

        /// <summary>
        /// A new, empty DataBase (for Lua and GameClient.SendData).
        /// </summary>
        public static Jalnetix.Net.DataBase NewDataBase()
        {
            return new Jalnetix.Net.DataBase();
        }

        /// <summary>
        /// Calls the Lua function module.func (e.g. "GameHall", "OnHandler") with args and returns its
        /// results; null while there is no such function.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>();
            if (luaMgr == null) return null;
            return luaMgr.CallFunction(module + "." + func, args);
        }
    }
}
