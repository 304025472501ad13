// Stand-in for tolua's object translator: C# objects in Lua as userdata holding an id, and reflection for members no wrap registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public partial class LuaState
    {
        const int Magic = 0x70A1;
        internal readonly List<object> objects = new List<object>();
        internal readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        internal readonly Stack<int> free = new Stack<int>();
        int cacheRef;   // weak table id -> userdata, so one object is one userdata

        // Every C# function Lua can call is one closure of Dispatch, its index in `funcs` as upvalue.
        static readonly List<LuaCSFunction> funcs = new List<LuaCSFunction>();
        static readonly Dictionary<LuaCSFunction, int> funcIndex = new Dictionary<LuaCSFunction, int>();
        static readonly KeraLua.LuaFunction dispatch = Dispatch;

        static int Dispatch(IntPtr p)
        {
            Lua l = S(p);
            LuaCSFunction f = funcs[(int)l.ToInteger(Lua.UpValueIndex(1))];
            try
            {
                return f(p);
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(p, e);
            }
        }

        internal static int FuncIndex(LuaCSFunction f)
        {
            int i;
            if (funcIndex.TryGetValue(f, out i)) return i;
            funcs.Add(f);
            return funcIndex[f] = funcs.Count - 1;
        }

        internal static void PushFunction(Lua l, LuaCSFunction f)
        {
            PushIndexed(l, FuncIndex(f));
        }

        internal static void PushIndexed(Lua l, int index)
        {
            l.PushInteger(index);
            l.PushCClosure(dispatch, 1);
        }

        internal void PushUserData(Lua l, object o)
        {
            bool byRef = !o.GetType().IsValueType;
            int id;
            if (cacheRef == 0)
            {
                l.NewTable();
                l.NewTable();
                l.PushString("v");
                l.SetField(-2, "__mode");
                l.SetMetaTable(-2);
                cacheRef = l.Ref(LuaRegistry.Index);
            }
            if (byRef && ids.TryGetValue(o, out id))
            {
                l.RawGetInteger(LuaRegistry.Index, cacheRef);
                if (l.RawGetInteger(-1, id) == LuaType.UserData) { l.Remove(-2); return; }
                l.Pop(2);
            }
            if (free.Count > 0) { id = free.Pop(); objects[id] = o; }
            else { id = objects.Count; objects.Add(o); }
            if (byRef) ids[o] = id;
            IntPtr ud = l.NewUserData(8);
            Marshal.WriteInt32(ud, id);
            Marshal.WriteInt32(ud, 4, Magic);
            l.RawGetInteger(LuaRegistry.Index, MetaOf(o.GetType()));
            l.SetMetaTable(-2);
            if (byRef)
            {
                l.RawGetInteger(LuaRegistry.Index, cacheRef);
                l.PushCopy(-2);
                l.RawSetInteger(-2, id);
                l.Pop(1);
            }
        }

        /// <summary>The id in a userdata of this bridge, or -1.</summary>
        internal static int UserDataId(Lua l, int idx)
        {
            if (l.Type(idx) != LuaType.UserData || l.RawLen(idx) != 8) return -1;
            IntPtr ud = l.ToUserData(idx);
            return Marshal.ReadInt32(ud, 4) == Magic ? Marshal.ReadInt32(ud) : -1;
        }

        internal object GetObject(Lua l, int idx)
        {
            int id = UserDataId(l, idx);
            if (id < 0) return l.ToUserData(idx);
            object o = objects[id];
            return o != null && o.Equals(null) ? null : o;   // a destroyed engine object reads as null
        }

        internal void FreeObject(int id)
        {
            object o = objects[id];
            int cur;
            if (o != null && ids.TryGetValue(o, out cur) && cur == id) ids.Remove(o);
            objects[id] = null;
            free.Push(id);
        }
    }

    /// <summary>The C# functions behind every class table: reflection get/set/call, gc, equality, length, operators.</summary>
    static partial class Reflect
    {
        const BindingFlags Inst = BindingFlags.Public | BindingFlags.Instance;
        const BindingFlags Stat = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        static readonly Dictionary<(Type, string, bool), object> members = new Dictionary<(Type, string, bool), object>();

        // Gets the target of a lookup: an object (userdata) or a class table (static members of its type).
        static object Target(IntPtr L, out Type type, out bool isStatic)
        {
            Lua l = LuaState.S(L);
            isStatic = l.Type(1) == LuaType.Table;
            if (isStatic)
            {
                LuaState st = LuaState.Get(L);
                l.PushCopy(1);
                st.PushRuntime("classtype");
                l.Insert(-2);
                l.PCall(1, 1, 0);
                type = ToLua.ToObject(L, -1) as Type;
                l.Pop(1);
                if (type == null) throw new LuaException("not a class table");
                return null;
            }
            object o = ToLua.ToObject(L, 1);
            if (o == null) throw new LuaException("attempt to index a nil or destroyed object");
            type = o.GetType();
            return o;
        }

        static object Member(Type t, string name, bool isStatic)
        {
            object m;
            var key = (t, name, isStatic);
            if (members.TryGetValue(key, out m)) return m;
            BindingFlags f = isStatic ? Stat : Inst;
            MemberInfo[] found = t.GetMember(name, MemberTypes.Field | MemberTypes.Property | MemberTypes.Method, f);
            MethodBase[] methods = found.OfType<MethodInfo>().Where(x => !x.ContainsGenericParameters).ToArray();
            if (methods.Length > 0) m = new Group(methods).index;
            else if (found.Length > 0 && !(found[0] is PropertyInfo pi && pi.GetIndexParameters().Length > 0)) m = found[0];
            else if (isStatic && name == "New" && t.GetConstructors().Length > 0) m = new Group(t.GetConstructors()).index;
            else if (!isStatic) m = Extension(t, name);
            members[key] = m;
            return m;
        }

        internal static int Get(IntPtr L)
        {
            Lua l = LuaState.S(L);
            Type t; bool isStatic;
            object o = Target(L, out t, out isStatic);
            if (l.Type(2) == LuaType.Number && !isStatic)
            {
                int i = (int)l.ToInteger(2);
                if (o is IList list) { ToLua.Push(L, i >= 0 && i < list.Count ? list[i] : null); return 1; }
            }
            if (l.Type(2) != LuaType.String) { l.PushNil(); return 1; }
            object m = Member(t, ToLua.Str(l, 2), isStatic);
            switch (m)
            {
                case FieldInfo fi: ToLua.Push(L, fi.GetValue(o)); return 1;
                case PropertyInfo pi: ToLua.Push(L, pi.GetValue(o)); return 1;
                case int idx:
                    LuaState st = LuaState.Get(L);
                    l.RawGetInteger(LuaRegistry.Index, st.mcacheRef);
                    if (l.RawGetInteger(-1, idx) == LuaType.Function) return 1;
                    l.SetTop(2);
                    l.RawGetInteger(LuaRegistry.Index, st.mfuncRef);
                    LuaState.PushIndexed(l, idx);
                    l.PushInteger(idx);
                    return 3;
            }
            l.PushNil();
            return 1;
        }

        internal static int Set(IntPtr L)
        {
            Lua l = LuaState.S(L);
            Type t; bool isStatic;
            object o = Target(L, out t, out isStatic);
            if (l.Type(2) == LuaType.Number && o is IList list)
            {
                Type et = o is Array a ? a.GetType().GetElementType() : typeof(object);
                if (o.GetType().IsGenericType) et = o.GetType().GetGenericArguments()[0];
                list[(int)l.ToInteger(2)] = Arg(L, 3, et);
                return 0;
            }
            string name = ToLua.Str(l, 2);
            object m = l.Type(2) == LuaType.String ? Member(t, name, isStatic) : null;
            if (m is FieldInfo fi && !fi.IsInitOnly && !fi.IsLiteral) { fi.SetValue(o, Arg(L, 3, fi.FieldType)); return 0; }
            if (m is PropertyInfo pi && pi.CanWrite) { pi.SetValue(o, Arg(L, 3, pi.PropertyType)); return 0; }
            throw new LuaException(string.Format("field or property '{0}' of {1} does not exist or is read-only", name, t.FullName));
        }

        static object Arg(IntPtr L, int idx, Type t)
        {
            object v;
            if (!ToLua.TryGet(L, idx, t, false, out v))
                throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, t.Name, ToLua.LuaTypeName(L, idx)));
            return v;
        }

        internal static int Gc(IntPtr L)
        {
            Lua l = LuaState.S(L);
            int id = LuaState.UserDataId(l, 1);
            if (id >= 0) LuaState.Get(L).FreeObject(id);
            return 0;
        }

        internal static int Eq(IntPtr L)
        {
            LuaDLL.lua_pushboolean(L, Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2)));
            return 1;
        }

        internal static int Len(IntPtr L)
        {
            object o = ToLua.ToObject(L, 1);
            LuaDLL.lua_pushinteger(L, o is ICollection c ? c.Count : 0);
            return 1;
        }

        /// <summary>Lua operators on C# values: the type's op_ methods; `+`/`-` on an event build an EventObject.</summary>
        internal static int Arith(IntPtr L)
        {
            Lua l = LuaState.S(L);
            string op = ToLua.Str(l, 1);
            object a = ToLua.ToObject(L, 2), b = ToLua.ToObject(L, 3);
            if (a is EventObject ev)
            {
                var r = new EventObject(ev.type) { op = op == "op_Addition" ? EventOp.Add : EventOp.Sub };
                r.func = b as Delegate ?? ToLua.MakeDelegate(ev.type, b as LuaFunction);
                ToLua.Push(L, r);
                return 1;
            }
            int n = op == "op_UnaryNegation" ? 1 : 2;
            foreach (object x in new[] { a, b })
            {
                if (x == null || x is double || x is long) continue;
                MethodBase[] ms = x.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == op).ToArray();
                if (ms.Length == 0) continue;
                l.Remove(1);
                l.SetTop(n);
                return Group.Call(L, ms, 1, null);
            }
            throw new LuaException("no operator " + op + " for " + (a == null ? "nil" : a.GetType().Name));
        }

        /// <summary>A set of overloads Lua calls by one name: chosen by argument count, then by argument types.</summary>
        sealed class Group
        {
            internal readonly int index;
            readonly MethodBase[] methods;

            internal Group(MethodBase[] ms)
            {
                methods = ms.OrderBy(m => m.GetParameters().Length).ToArray();
                index = LuaState.FuncIndex(Invoke);
            }

            int Invoke(IntPtr L)
            {
                bool inst = !methods[0].IsStatic && !methods[0].IsConstructor;
                object target = null;
                if (inst)
                {
                    target = ToLua.ToObject(L, 1);
                    if (target == null || !methods[0].DeclaringType.IsInstanceOfType(target))
                        throw new LuaException("call " + methods[0].Name + " with ':' on a " + methods[0].DeclaringType.Name);
                }
                return Call(L, methods, inst ? 2 : 1, target);
            }

            internal static int Call(IntPtr L, MethodBase[] methods, int first, object target)
            {
                int n = LuaDLL.lua_gettop(L) - first + 1;
                for (int pass = 0; pass < 2; pass++)
                    foreach (MethodBase m in methods)
                    {
                        object[] args;
                        if (!Bind(L, m.GetParameters(), first, n, pass == 0, out args)) continue;
                        object r;
                        try
                        {
                            r = m is ConstructorInfo c ? c.Invoke(args) : m.Invoke(target, args);
                        }
                        catch (TargetInvocationException e)
                        {
                            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                            throw;
                        }
                        if (m is MethodInfo mi && mi.ReturnType == typeof(void)) return 0;
                        ToLua.Push(L, r);
                        return 1;
                    }
                throw new LuaException(string.Format("invalid arguments to method: {0}.{1}", methods[0].DeclaringType.FullName, methods[0].Name));
            }

            static bool Bind(IntPtr L, ParameterInfo[] ps, int first, int n, bool strict, out object[] args)
            {
                args = new object[ps.Length];
                bool isParams = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute));
                int fixedCount = isParams ? ps.Length - 1 : ps.Length;
                if (n > fixedCount && !isParams) return false;
                for (int i = 0; i < fixedCount; i++)
                {
                    if (i >= n)
                    {
                        if (!ps[i].IsOptional) return false;
                        args[i] = ps[i].DefaultValue;
                    }
                    else if (!ToLua.TryGet(L, first + i, ps[i].ParameterType, strict, out args[i])) return false;
                }
                if (isParams)
                {
                    Type et = ps[fixedCount].ParameterType.GetElementType();
                    Array rest = Array.CreateInstance(et, Math.Max(0, n - fixedCount));
                    for (int i = 0; i < rest.Length; i++)
                    {
                        object v;
                        if (!ToLua.TryGet(L, first + fixedCount + i, et, strict, out v)) return false;
                        rest.SetValue(v, i);
                    }
                    args[fixedCount] = rest;
                }
                return true;
            }
        }
    }
}
