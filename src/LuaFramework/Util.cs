using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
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

        public static bool NetAvailable
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }

        public static bool IsWifi
        {
            get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        /// <summary>iOS or macOS.</summary>
        public static bool isApplePlatform
        {
            get
            {
                RuntimePlatform p = Application.platform;
                return p == RuntimePlatform.IPhonePlayer || p == RuntimePlatform.OSXPlayer || p == RuntimePlatform.OSXEditor;
            }
        }

        public static bool isAndroidPlatform
        {
            get { return Application.platform == RuntimePlatform.Android; }
        }

        public static int Int(object o)
        {
            return Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        public static long Long(object o)
        {
            return Convert.ToInt64(o, CultureInfo.InvariantCulture);
        }

        public static uint UInt(object o)
        {
            return Convert.ToUInt32(o, CultureInfo.InvariantCulture);
        }

        public static uint Uint32(object o)
        {
            return Convert.ToUInt32(o, CultureInfo.InvariantCulture);
        }

        /// <summary>A whole number in [min, max).</summary>
        public static int IntRandom(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>A number in [min, max].</summary>
        public static float Random(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>Now, as milliseconds since 1970-01-01 UTC.</summary>
        public static long GetTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>Now, as "yyyy-MM-dd HH:mm:ss" local time.</summary>
        public static string GetCurrentTime()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// How long ago a time was, as a message list says it: "刚刚" (under a minute), "N分钟前",
        /// "N小时前", "N天前". The time is a date text ("2024-05-01 12:30:00") or Unix seconds.
        /// </summary>
        public static string GetTimeSpan(string time)
        {
            long seconds;
            DateTime then = long.TryParse(time, out seconds) ? DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime
                : DateTime.Parse(time, CultureInfo.InvariantCulture);
            TimeSpan span = DateTime.Now - then;
            if (span.TotalMinutes < 1) return "刚刚";
            if (span.TotalHours < 1) return (int)span.TotalMinutes + "分钟前";
            if (span.TotalDays < 1) return (int)span.TotalHours + "小时前";
            return (int)span.TotalDays + "天前";
        }

        /// <summary>The id at the end of a name: "item_12" gives "12"; a name without '_' is its own id.</summary>
        public static string Uid(string uid)
        {
            return uid.Substring(uid.LastIndexOf('_') + 1);
        }

        public static int BitOperation(int a, int b)
        {
            return a & b;
        }

        public static int OrOperation(int a, int b)
        {
            return a | b;
        }

        /// <summary>The child at a path under go ("Panel/Button"); null when there is none.</summary>
        public static GameObject Child(GameObject go, string subnode)
        {
            return Child(go.transform, subnode);
        }

        public static GameObject Child(Transform go, string subnode)
        {
            Transform t = go.Find(subnode);
            return t == null ? null : t.gameObject;
        }

        /// <summary>The sibling of go at a path under go's parent; null when there is none.</summary>
        public static GameObject Peer(GameObject go, string subnode)
        {
            return Peer(go.transform, subnode);
        }

        public static GameObject Peer(Transform go, string subnode)
        {
            return go.parent == null ? null : Child(go.parent, subnode);
        }

        public static void ClearChild(Transform go)
        {
            for (int i = go.childCount - 1; i >= 0; i--) UnityEngine.Object.Destroy(go.GetChild(i).gameObject);
        }

        /// <summary>A number: digits with an optional sign and decimal part ("-12.5").</summary>
        public static bool IsNumeric(string str)
        {
            return str != null && Regex.IsMatch(str, @"^[+-]?[0-9]+(\.[0-9]+)?$");
        }

        /// <summary>Digits only ("0123").</summary>
        public static bool IsNumber(string str)
        {
            return str != null && Regex.IsMatch(str, "^[0-9]+$");
        }

        public static bool IsMatch(string input, string pattern)
        {
            return Regex.IsMatch(input, pattern);
        }

        /// <summary>The md5 of a string's UTF-8 bytes, as 32 lower-case hex digits.</summary>
        public static string md5(string source)
        {
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(source)));
        }

        public static string HashToMD5Hex(string source)
        {
            return md5(source);
        }

        public static string ConvertToMD5(string source)
        {
            return md5(source);
        }

        /// <summary>A colour from its components, each 0..1.</summary>
        public static Color GetColor(float r, float g, float b, float a)
        {
            return new Color(r, g, b, a);
        }

        /// <summary>Colours a GameObject or component: its NGUI widget, else its sprite renderer.</summary>
        public static void SetColor(object target, float r, float g, float b, float a)
        {
            Component c = target as Component;
            GameObject go = c != null ? c.gameObject : (GameObject)target;
            UIWidget widget = c as UIWidget ?? go.GetComponent<UIWidget>();
            SpriteRenderer sprite = c as SpriteRenderer ?? go.GetComponent<SpriteRenderer>();
            if (widget != null) widget.color = GetColor(r, g, b, a);
            else if (sprite != null) sprite.color = GetColor(r, g, b, a);
        }

        public static void ClearMemory()
        {
            GC.Collect();
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Lets go take touches or not: its collider (a BoxCollider is added if it has none) on or off,
        /// and func(go, args...) its click handler.
        /// </summary>
        public static void SetCollider(GameObject go, bool enable, LuaFunction func, params object[] args)
        {
            Collider collider = go.GetComponent<Collider>();
            if (collider == null) collider = go.AddComponent<BoxCollider>();
            collider.enabled = enable;
            AddClick(go, func, args);
        }

        public static string GetFileText(string path)
        {
            return File.ReadAllText(path);
        }

        // go first, then the values the handler was added with
        static object[] With(object[] args, params object[] first)
        {
            object[] all = new object[first.Length + args.Length];
            first.CopyTo(all, 0);
            args.CopyTo(all, first.Length);
            return all;
        }

        /// <summary>A click on go (NGUI's OnClick) calls luafunc(go, args...); a nil handler removes it.</summary>
        public static void AddClick(GameObject go, object luafunc, params object[] args)
        {
            LuaFunction func = luafunc as LuaFunction;
            UIEventListener.Get(go).onClick = func == null ? null : (UIEventListener.VoidDelegate)(g => func.Call(With(args, g)));
        }

        /// <summary>AddClick for a GameObject or any of its components.</summary>
        public static void AddCallback(object go, object luafunc, params object[] args)
        {
            Component c = go as Component;
            AddClick(c != null ? c.gameObject : (GameObject)go, luafunc, args);
        }

        /// <summary>Presses and releases on go call luafunc(go, pressed).</summary>
        public static void AddPress(GameObject go, object luafunc)
        {
            LuaFunction func = luafunc as LuaFunction;
            UIEventListener.Get(go).onPress = func == null ? null : (UIEventListener.BoolDelegate)((g, pressed) => func.Call(g, pressed));
        }

        public static void AddOnDragStart(GameObject go, LuaFunction func, params object[] args)
        {
            UIEventListener.Get(go).onDragStart = g => func.Call(With(args, g));
        }

        /// <summary>Each drag move calls func(go, delta, args...).</summary>
        public static void AddOnDrag(GameObject go, LuaFunction func, params object[] args)
        {
            UIEventListener.Get(go).onDrag = (g, delta) => func.Call(With(args, g, delta));
        }

        public static void AddOnDragEnd(GameObject go, LuaFunction func, params object[] args)
        {
            UIEventListener.Get(go).onDragEnd = g => func.Call(With(args, g));
        }

        /// <summary>A value's text in the SBC case (全角): ASCII characters as their full-width forms.</summary>
        public static string ToBSC(object o)
        {
            char[] c = Convert.ToString(o, CultureInfo.InvariantCulture).ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == ' ') c[i] = '\u3000';
                else if (c[i] > ' ' && c[i] < '\u007f') c[i] = (char)(c[i] + 0xFEE0);
            }
            return new string(c);
        }

        public static void Log(string str)
        {
            Debug.Log(str);
        }

        public static void LogWarning(string str)
        {
            Debug.LogWarning(str);
        }

        public static UnityEngine.Object[] LoadAllAsset(AssetBundle ab)
        {
            return ab.LoadAllAssets();
        }

        /// <summary>
        /// The bundle's assets of a type (by name: "Sprite", "UnityEngine.TextAsset", "UISprite"...) whose
        /// names start with name, e.g. the frames "run_1".."run_8" of an animation.
        /// </summary>
        public static UnityEngine.Object[] LoadAllAsset(AssetBundle ab, string name, string type)
        {
            Type t = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if (t == null) t = a.GetType(type) ?? a.GetType("UnityEngine." + type);
            return Array.FindAll(ab.LoadAllAssets(t), o => o.name.StartsWith(name, StringComparison.Ordinal));
        }

        /// <summary>Adds the component of a type named in an assembly: (go, "Assembly-CSharp", "LuaFramework.LuaBehaviour").</summary>
        public static Component AddComponent(GameObject go, string assembly, string classname)
        {
            return go.AddComponent(Type.GetType(classname + ", " + assembly, true));
        }

        /// <summary>The prefab at a path under Resources; null when there is none.</summary>
        public static GameObject LoadPrefab(string path)
        {
            return Resources.Load(path, typeof(GameObject)) as GameObject;
        }

        /// <summary>A new random token: 32 hex digits.</summary>
        public static string GetRndToken()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static string GetDeviceCode()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// An id of this device for a key: the first len hex digits (at most 32) of the md5 of the
        /// device code and key, in upper case if upper.
        /// </summary>
        public static string GetHardId(int len, bool upper, string key)
        {
            string id = md5(GetDeviceCode() + key).Substring(0, Math.Clamp(len, 0, 32));
            return upper ? id.ToUpperInvariant() : id;
        }

        public static char[] ToCharArray(string str)
        {
            return str.ToCharArray();
        }

        public static byte[] ToByteArray(string str)
        {
            return Encoding.UTF8.GetBytes(str);
        }

        /// <summary>A phone number in groups of 3, 4, 4... digits ("138 1234 5678"); anything but digits as it is.</summary>
        public static string FormatPhoneNum(string phone)
        {
            if (!IsNumber(phone)) return phone;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < phone.Length; i++)
            {
                if (i >= 3 && (i - 3) % 4 == 0) sb.Append(' ');
                sb.Append(phone[i]);
            }
            return sb.ToString();
        }

        /// <summary>Money with thousands separators: "1,234,567"; a fraction shows two decimals: "1,234.50".</summary>
        public static string MoneyFormat(object money)
        {
            decimal m = Convert.ToDecimal(money, CultureInfo.InvariantCulture);
            return m.ToString(m == decimal.Truncate(m) ? "#,0" : "#,0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>The parts of str between separators; an empty string has none.</summary>
        public static string[] Split(string str, object separator)
        {
            if (string.IsNullOrEmpty(str)) return new string[0];
            return str.Split(Convert.ToString(separator, CultureInfo.InvariantCulture));
        }

        const string UpperDigits = "零壹贰叁肆伍陆柒捌玖";
        const string UpperUnits = " 拾佰仟";

        /// <summary>
        /// A whole number in Chinese capital numerals (大写): 10203 gives "壹万零贰佰零叁"; a fraction is
        /// dropped, a negative number starts with "负".
        /// </summary>
        public static string NumberToUpper(object number)
        {
            long n = (long)Convert.ToDecimal(number, CultureInfo.InvariantCulture);
            if (n == 0) return "零";
            return n < 0 ? "负" + Upper(-n) : Upper(n);
        }

        // Above 10^8 and 10^4 the number splits at 亿 / 万; a zero joins the parts when the lower one
        // lacks its leading digit (10001: 壹万零壹).
        static string Upper(long n)
        {
            long unit = n >= 100000000 ? 100000000 : n >= 10000 ? 10000 : 0;
            if (unit == 0) return Section(n);
            long low = n % unit;
            string high = Upper(n / unit) + (unit == 10000 ? "万" : "亿");
            if (low == 0) return high;
            return high + (low < unit / 10 ? "零" : "") + Upper(low);
        }

        // 1..9999: 1010 gives 壹仟零壹拾
        static string Section(long n)
        {
            string digits = n.ToString("0000");
            StringBuilder sb = new StringBuilder();
            bool zero = false;
            for (int i = 0; i < 4; i++)
            {
                int d = digits[i] - '0';
                if (d == 0) { zero = sb.Length > 0; continue; }
                if (zero) sb.Append('零');
                zero = false;
                sb.Append(UpperDigits[d]);
                if (i < 3) sb.Append(UpperUnits[3 - i]);
            }
            return sb.ToString();
        }

        /// <summary>len random digits.</summary>
        public static string GenerateRandomNum(int len)
        {
            return RandomText(len, "0123456789");
        }

        /// <summary>len random letters and digits.</summary>
        public static string GenerateRandomStr(int len)
        {
            return RandomText(len, "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz");
        }

        static string RandomText(int len, string chars)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < len; i++) sb.Append(chars[UnityEngine.Random.Range(0, chars.Length)]);
            return sb.ToString();
        }

        public static void DontDestory(UnityEngine.Object obj)
        {
            UnityEngine.Object.DontDestroyOnLoad(obj);
        }

        /// <summary>Writes the texture as a PNG file at path; an existing file is kept unless overwrite.</summary>
        public static void SaveImage(string path, Texture2D tex, bool overwrite)
        {
            if (File.Exists(path) && !overwrite) return;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, tex.EncodeToPNG());
        }

        /// <summary>A readable Texture2D copy of a texture (a blank one of its size).</summary>
        public static Texture2D getTexture2D(Texture tex)
        {
            return new Texture2D(tex.width, tex.height);
        }

        /// <summary>Keeps the review (verify) mode, AppConst.isVerify, for the next start.</summary>
        public static void UpdateVerifyCode()
        {
            PlayerPrefs.SetInt("VerifyCode", AppConst.isVerify ? 1 : 0);
        }

        /// <summary>Sets AppConst.isVerify back to the kept review mode (none kept: off) and returns it.</summary>
        public static bool LoadVerifyCode()
        {
            AppConst.isVerify = PlayerPrefs.GetInt("VerifyCode", 0) == 1;
            return AppConst.isVerify;
        }
    }
}
