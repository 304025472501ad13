// Stand-in for tolua's ToLua, LuaDLL, TypeChecker, StackTraits and DelegateTraits: the stack access the wraps call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public static class ToLua
    {
        internal static string Str(Lua l, int idx)
        {
            byte[] b = l.ToBuffer(idx, false);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        internal static void PushStr(Lua l, string s)
        {
            if (s == null) l.PushNil(); else l.PushBuffer(Encoding.UTF8.GetBytes(s));
        }

        internal static string LuaTypeName(IntPtr L, int idx)
        {
            Lua l = LuaState.S(L);
            return l.TypeName(l.Type(idx));
        }

        static LuaException BadArg(IntPtr L, int idx, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, LuaTypeName(L, idx)));
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        /// <summary>
        /// Any Lua value as C#: numbers as double (integers beyond 2^53 as long), strings, booleans,
        /// C# objects, LuaTable, LuaFunction; nil and destroyed engine objects as null.
        /// </summary>
        public static object ToObject(IntPtr L, int idx)
        {
            Lua l = LuaState.S(L);
            switch (l.Type(idx))
            {
                case LuaType.Boolean: return l.ToBoolean(idx);
                case LuaType.Number:
                    if (!l.IsInteger(idx)) return l.ToNumber(idx);
                    long v = l.ToInteger(idx);
                    return v > (1L << 53) || v < -(1L << 53) ? (object)v : (double)v;
                case LuaType.String: return Str(l, idx);
                case LuaType.UserData: return LuaState.Get(L).GetObject(l, idx);
                case LuaType.Table: return new LuaTable(LuaState.Get(L), Ref(l, idx));
                case LuaType.Function: return new LuaFunction(LuaState.Get(L), Ref(l, idx));
                case LuaType.LightUserData: return l.ToUserData(idx);
            }
            return null;
        }

        static int Ref(Lua l, int idx)
        {
            l.PushCopy(idx);
            return l.Ref(LuaRegistry.Index);
        }

        public static object ToVarObject(IntPtr L, int idx)
        {
            return ToObject(L, idx);
        }

        public static T CheckObject<T>(IntPtr L, int idx)
        {
            return (T)CheckObject(L, idx, typeof(T));
        }

        public static object CheckObject(IntPtr L, int idx, Type t)
        {
            object v;
            if (!TryGet(L, idx, t, false, out v)) throw BadArg(L, idx, t.FullName);
            return v;
        }

        public static string CheckString(IntPtr L, int idx)
        {
            LuaType t = LuaState.S(L).Type(idx);
            if (t == LuaType.Nil) return null;
            if (t != LuaType.String && t != LuaType.Number) throw BadArg(L, idx, "string");
            return Str(LuaState.S(L), idx);
        }

        public static string ToString(IntPtr L, int idx)
        {
            Lua l = LuaState.S(L);
            LuaType t = l.Type(idx);
            return t == LuaType.String || t == LuaType.Number ? Str(l, idx) : null;
        }

        /// <summary>A Lua string's raw bytes, or a byte[] object.</summary>
        public static byte[] CheckByteBuffer(IntPtr L, int idx)
        {
            Lua l = LuaState.S(L);
            LuaType t = l.Type(idx);
            if (t == LuaType.Nil) return null;
            if (t == LuaType.String) return l.ToBuffer(idx, false);
            byte[] b = t == LuaType.UserData ? LuaState.Get(L).GetObject(l, idx) as byte[] : null;
            if (b == null) throw BadArg(L, idx, "string or byte[]");
            return b;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int idx)
        {
            if (LuaState.S(L).Type(idx) != LuaType.Function) throw BadArg(L, idx, "function");
            return (LuaFunction)ToObject(L, idx);
        }

        public static LuaTable CheckLuaTable(IntPtr L, int idx)
        {
            if (LuaState.S(L).Type(idx) != LuaType.Table) throw BadArg(L, idx, "table");
            return (LuaTable)ToObject(L, idx);
        }

        public static T CheckDelegate<T>(IntPtr L, int idx) where T : Delegate
        {
            return (T)CheckObject(L, idx, typeof(T));
        }

        public static T[] CheckNumberArray<T>(IntPtr L, int idx)
        {
            return (T[])CheckObject(L, idx, typeof(T[]));
        }

        public static T[] ToObjectArray<T>(IntPtr L, int idx)
        {
            return (T[])CheckObject(L, idx, typeof(T[]));
        }

        public static T[] CheckParamsNumber<T>(IntPtr L, int idx, int count)
        {
            T[] r = new T[Math.Max(0, count)];
            for (int i = 0; i < r.Length; i++) r[i] = (T)Number(LuaState.S(L), idx + i, typeof(T), LuaDLL.luaL_checknumber(L, idx + i));
            return r;
        }

        public static T[] ToParamsNumber<T>(IntPtr L, int idx, int count)
        {
            T[] r = new T[Math.Max(0, count)];
            for (int i = 0; i < r.Length; i++) r[i] = (T)Number(LuaState.S(L), idx + i, typeof(T), LuaDLL.lua_tonumber(L, idx + i));
            return r;
        }

        /// <summary>A Vector3 object, or a table with x, y, z.</summary>
        public static UnityEngine.Vector3 ToVector3(IntPtr L, int idx)
        {
            return (UnityEngine.Vector3)CheckObject(L, idx, typeof(UnityEngine.Vector3));
        }

        // A table with x, y (z, w: 0 if missing) as a Vector2, Vector3, Vector4 or Quaternion, or with r, g, b
        // (a: 1 if missing) as a Color, as Lua writes them; null for other types or a table without those fields.
        static object TableToValue(Lua l, int idx, Type t)
        {
            bool color = t == typeof(UnityEngine.Color);
            if (!color && t != typeof(UnityEngine.Vector2) && t != typeof(UnityEngine.Vector3) && t != typeof(UnityEngine.Vector4) && t != typeof(UnityEngine.Quaternion)) return null;
            idx = l.AbsIndex(idx);
            float[] f = new float[4];
            for (int i = 0; i < 4; i++)
            {
                l.PushString((color ? "rgba" : "xyzw").Substring(i, 1));
                l.RawGet(idx);
                double? d = l.ToNumberX(-1);
                l.Pop(1);
                if (d == null && i < (color ? 3 : 2)) return null;
                f[i] = (float)(d ?? (color ? 1 : 0));
            }
            if (color) return new UnityEngine.Color(f[0], f[1], f[2], f[3]);
            if (t == typeof(UnityEngine.Vector2)) return new UnityEngine.Vector2(f[0], f[1]);
            if (t == typeof(UnityEngine.Vector3)) return new UnityEngine.Vector3(f[0], f[1], f[2]);
            if (t == typeof(UnityEngine.Vector4)) return new UnityEngine.Vector4(f[0], f[1], f[2], f[3]);
            return new UnityEngine.Quaternion(f[0], f[1], f[2], f[3]);
        }

        public static object[] ToParamsObject(IntPtr L, int idx, int count)
        {
            object[] r = new object[Math.Max(0, count)];
            for (int i = 0; i < r.Length; i++) r[i] = ToObject(L, idx + i);
            return r;
        }

        static bool IsNumeric(Type t)
        {
            TypeCode c = Type.GetTypeCode(t);
            return !t.IsEnum && c >= TypeCode.Char && c <= TypeCode.Decimal;
        }

        // A Lua number as a C# numeric type, truncated and wrapped as C casts do.
        static object Number(Lua l, int idx, Type t, double d)
        {
            long x = l.IsInteger(idx) ? l.ToInteger(idx) : (long)d;
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.SByte: return (sbyte)x;
                case TypeCode.Byte: return (byte)x;
                case TypeCode.Int16: return (short)x;
                case TypeCode.UInt16: return (ushort)x;
                case TypeCode.Int32: return (int)x;
                case TypeCode.UInt32: return (uint)x;
                case TypeCode.Int64: return x;
                case TypeCode.UInt64: return (ulong)x;
                case TypeCode.Char: return (char)x;
                case TypeCode.Single: return (float)d;
                case TypeCode.Decimal: return (decimal)d;
            }
            return d;
        }

        /// <summary>
        /// The Lua value at idx as type t. strict: only values of t's own kind (a number is no enum,
        /// a C# object must be a t), as overload checks want; otherwise numbers also become enums.
        /// </summary>
        internal static bool TryGet(IntPtr L, int idx, Type t, bool strict, out object v, bool build = true)
        {
            Lua l = LuaState.S(L);
            v = null;
            if (t.IsByRef) t = t.GetElementType();
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (l.Type(idx))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return !t.IsValueType || u != t;
                case LuaType.Boolean:
                    if (u != typeof(bool) && t != typeof(object)) return false;
                    v = l.ToBoolean(idx);
                    return true;
                case LuaType.Number:
                    if (t == typeof(object)) v = ToObject(L, idx);
                    else if (IsNumeric(u)) v = Number(l, idx, u, l.ToNumber(idx));
                    else if (u.IsEnum && !strict) v = Enum.ToObject(u, l.IsInteger(idx) ? l.ToInteger(idx) : (long)l.ToNumber(idx));
                    else if (t == typeof(string) && !strict) v = Str(l, idx);
                    else return false;
                    return true;
                case LuaType.String:
                    if (t == typeof(string) || t == typeof(object)) v = Str(l, idx);
                    else if (t == typeof(byte[])) v = l.ToBuffer(idx, false);
                    else return false;
                    return true;
                case LuaType.Table:
                    if (t == typeof(LuaTable) || t == typeof(object)) { if (build) v = ToObject(L, idx); return true; }
                    v = TableToValue(l, idx, u);
                    if (v != null) return true;
                    if (!t.IsArray) return false;
                    if (build) v = TableToArray(L, idx, t.GetElementType());
                    return !build || v != null;
                case LuaType.Function:
                    if (t == typeof(LuaFunction) || t == typeof(object)) { if (build) v = ToObject(L, idx); return true; }
                    if (!typeof(Delegate).IsAssignableFrom(t)) return false;
                    if (build) v = MakeDelegate(t, (LuaFunction)ToObject(L, idx));
                    return true;
                case LuaType.UserData:
                    object o = LuaState.Get(L).GetObject(l, idx);
                    if (o == null) return !t.IsValueType;
                    if (u.IsInstanceOfType(o)) { v = o; return true; }
                    if (strict || !(o is Enum) || !IsNumeric(u)) return false;
                    v = Convert.ChangeType(o, u);
                    return true;
                case LuaType.LightUserData:
                    v = l.ToUserData(idx);
                    return t == typeof(IntPtr) || t == typeof(object);
            }
            return false;
        }

        static Array TableToArray(IntPtr L, int idx, Type et)
        {
            Lua l = LuaState.S(L);
            idx = l.AbsIndex(idx);
            Array a = Array.CreateInstance(et, (int)l.RawLen(idx));
            for (int i = 0; i < a.Length; i++)
            {
                l.RawGetInteger(idx, i + 1);
                object e;
                bool ok = TryGet(L, -1, et, false, out e);
                l.Pop(1);
                if (!ok) return null;   // not an array of et: another overload may take the table
                a.SetValue(e, i);
            }
            return a;
        }

        /// <summary>A C# value (an object[] of Lua results, say) as type t, as a parameter from Lua would be.</summary>
        internal static object Coerce(object v, Type t)
        {
            if (v == null || t.IsInstanceOfType(v)) return v == null && t.IsValueType ? Activator.CreateInstance(t) : v;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if ((v is double || v is long) && (IsNumeric(u) || u.IsEnum))
            {
                double d = Convert.ToDouble(v);
                long x = v is long ? (long)v : (long)d;
                if (u.IsEnum) return Enum.ToObject(u, x);
                if (u == typeof(float)) return (float)d;
                if (u == typeof(double)) return d;
                return Convert.ChangeType(x, u);
            }
            throw new LuaException(string.Format("cannot convert {0} to {1}", v.GetType().Name, t.Name));
        }

        internal static Delegate MakeDelegate(Type t, LuaFunction fn)
        {
            if (fn == null) return null;
            if (DelegateTraits.Factory == null) throw new LuaException("DelegateFactory.Init has not run");
            GCHandle h = GCHandle.Alloc(fn);
            try
            {
                Delegate d = DelegateTraits.Factory(t, GCHandle.ToIntPtr(h));
                if (d == null) throw new LuaException("delegate " + t.FullName + " is not registered");
                return d;
            }
            finally { h.Free(); }
        }

        // ---- pushing ----

        /// <summary>
        /// Any C# value to Lua: null as nil, numbers, strings, booleans as Lua values, LuaTable/LuaFunction as
        /// themselves, every other object (arrays, enums, structs, delegates) as userdata.
        /// </summary>
        public static void Push(IntPtr L, object o)
        {
            Lua l = LuaState.S(L);
            switch (o)
            {
                case null: l.PushNil(); return;
                case bool b: l.PushBoolean(b); return;
                case string s: PushStr(l, s); return;
                case LuaBaseRef r: r.Push(l); return;
                case Enum _: break;
                case double d: l.PushNumber(d); return;
                case float f: l.PushNumber(f); return;
                case decimal m: l.PushNumber((double)m); return;
                case ulong ul: l.PushInteger((long)ul); return;
                case IConvertible c when IsNumeric(o.GetType()): l.PushInteger(c.ToInt64(null)); return;
            }
            if (o.Equals(null)) { l.PushNil(); return; }   // a destroyed engine object
            // Structs such as Vector3, Quaternion and Color also end up here as userdata, whereas
            // tolua pushes those as Lua tables of its Lua-side classes. TableToValue still reads
            // such tables back.
            LuaState.Get(L).PushUserData(l, o);
        }

        public static void PushObject(IntPtr L, object o) { Push(L, o); }
        public static void PushSealed<T>(IntPtr L, T o) { Push(L, o); }
        public static void PushValue<T>(IntPtr L, T o) where T : struct { Push(L, o); }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    /// <summary>The Lua C API calls the wraps make. None of them raises a Lua error: failures throw LuaException.</summary>
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L) { return LuaState.S(L).GetTop(); }
        public static void lua_pushnumber(IntPtr L, double n)
        {
            // tolua's numbers print whole: a whole double that fits a long goes in as a Lua integer
            if (n == Math.Floor(n) && n >= long.MinValue && n < 9223372036854775808.0) LuaState.S(L).PushInteger((long)n);
            else LuaState.S(L).PushNumber(n);
        }
        public static void lua_pushinteger(IntPtr L, long n) { LuaState.S(L).PushInteger(n); }
        public static void lua_pushboolean(IntPtr L, bool b) { LuaState.S(L).PushBoolean(b); }
        public static void lua_pushstring(IntPtr L, string s) { ToLua.PushStr(LuaState.S(L), s); }
        /// <summary>
        /// tolua's tolua_pushint64 makes an int64 value of its own; under Lua 5.4 a long fits a
        /// native integer, so it is pushed as one.
        /// </summary>
        public static void tolua_pushint64(IntPtr L, long n) { LuaState.S(L).PushInteger(n); }
        /// <summary>
        /// tolua keeps a ulong as its own uint64 value. Here the unchecked cast turns 2^63 and
        /// above into negative integers, so 2^64 - 1 arrives in Lua as -1. The same holds for a
        /// ulong given to ToLua.Push.
        /// </summary>
        public static void tolua_pushuint64(IntPtr L, ulong n) { LuaState.S(L).PushInteger((long)n); }
        public static int lua_isuserdata(IntPtr L, int idx) { return LuaState.S(L).IsUserData(idx) ? 1 : 0; }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            double? d = LuaState.S(L).ToNumberX(idx);
            return d ?? 0;
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            double? d = LuaState.S(L).ToNumberX(idx);
            if (d == null) throw new LuaException(string.Format("bad argument #{0} (number expected, got {1})", idx, ToLua.LuaTypeName(L, idx)));
            return d.Value;
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            Lua l = LuaState.S(L);
            if (l.Type(idx) != LuaType.Boolean) throw new LuaException(string.Format("bad argument #{0} (boolean expected, got {1})", idx, ToLua.LuaTypeName(L, idx)));
            return l.ToBoolean(idx);
        }

        public static long tolua_checkint64(IntPtr L, int idx)
        {
            Lua l = LuaState.S(L);
            if (l.IsInteger(idx)) return l.ToInteger(idx);
            return (long)luaL_checknumber(L, idx);
        }

        public static ulong tolua_checkuint64(IntPtr L, int idx)
        {
            return (ulong)tolua_checkint64(L, idx);
        }

        /// <summary>Hands msg back to the Lua-side wrapper of the running C# function, which raises it.</summary>
        public static int luaL_throw(IntPtr L, string msg)
        {
            Lua l = LuaState.S(L);
            l.SetTop(0);
            l.RawGetInteger(LuaRegistry.Index, LuaState.Get(L).errRef);
            ToLua.PushStr(l, msg);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            if (o == null && msg != null) return luaL_throw(L, msg);
            return luaL_throw(L, e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message);
        }
    }

    public static class TypeChecker
    {
        static bool Is(IntPtr L, int idx, Type t)
        {
            object v;
            return ToLua.TryGet(L, idx, t, true, out v, false);
        }

        public static bool CheckTypes<T1>(IntPtr L, int begin)
        {
            return Is(L, begin, typeof(T1));
        }

        public static bool CheckTypes<T1, T2>(IntPtr L, int begin)
        {
            return Is(L, begin, typeof(T1)) && Is(L, begin + 1, typeof(T2));
        }

        public static bool CheckTypes<T1, T2, T3>(IntPtr L, int begin)
        {
            return Is(L, begin, typeof(T1)) && Is(L, begin + 1, typeof(T2)) && Is(L, begin + 2, typeof(T3));
        }

        public static bool CheckParamsType<T>(IntPtr L, int begin, int count)
        {
            for (int i = 0; i < count; i++) if (!Is(L, begin + i, typeof(T))) return false;
            return true;
        }
    }

    public static class StackTraits<T>
    {
        public static T Check(IntPtr L, int idx)
        {
            return (T)ToLua.CheckObject(L, idx, typeof(T));
        }
    }

    public static class DelegateTraits<T> where T : Delegate
    {
        public static T Create(LuaFunction func)
        {
            return (T)ToLua.MakeDelegate(typeof(T), func);
        }

        /// <summary>The delegate calls func(self, ...): a method of a Lua table.</summary>
        public static T Create(LuaFunction func, LuaTable self)
        {
            return (T)ToLua.MakeDelegate(typeof(T), func.Bind(self));
        }
    }

    public static class DelegateTraits
    {
        /// <summary>
        /// The hook DelegateFactory (in the game's assembly) fills: delegate type and the handle of a
        /// LuaFunction (see LuaFunction.FromHandle) to a delegate of that type, or null if none is registered.
        /// </summary>
        public static Func<Type, IntPtr, Delegate> Factory;
        static readonly Dictionary<Type, Func<LuaFunction, Delegate>> makers = new Dictionary<Type, Func<LuaFunction, Delegate>>();

        /// <summary>A delegate of type t that calls fn with its arguments and returns fn's first result as its return type.</summary>
        public static Delegate Build(Type t, LuaFunction fn)
        {
            Func<LuaFunction, Delegate> make;
            if (!makers.TryGetValue(t, out make))
            {
                MethodInfo inv = t.GetMethod("Invoke");
                ParameterExpression f = Expression.Parameter(typeof(LuaFunction), "f");
                ParameterExpression[] ps = inv.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
                Expression call = Expression.Call(f, typeof(LuaFunction).GetMethod("Call", new[] { typeof(object[]) }),
                    Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
                Expression body = inv.ReturnType == typeof(void) ? call : Expression.Convert(
                    Expression.Call(typeof(DelegateTraits).GetMethod("Result"), call, Expression.Constant(inv.ReturnType)), inv.ReturnType);
                make = Expression.Lambda<Func<LuaFunction, Delegate>>(Expression.Lambda(t, body, ps), f).Compile();
                makers[t] = make;
            }
            return make(fn);
        }

        public static object Result(object[] results, Type t)
        {
            return ToLua.Coerce(results.Length > 0 ? results[0] : null, t);
        }
    }
}
