// Stand-in for tolua's LuaState: one Lua 5.4 state (KeraLua) with module/class tables built by the wraps.
using System;
using System.Collections.Generic;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public partial class LuaState : IDisposable
    {
        // The Lua half of the bridge. Every C# function reaches Lua wrapped by `wrap`: a C# callback never
        // raises (a longjmp across a C# frame kills .NET); it returns ERR and a message, and `pass` raises.
        // Class tables double as the metatables of their objects: functions and constants are raw fields,
        // RegVar accessors sit in [GET]/[SET], [BASE] is the base class table, [TYPE] the System.Type.
        // What no class table holds is looked up by reflection on the object's (or class's) C# type.
        const string Runtime = @"
local ERR, MFUNC, cget, cset, cgc, ceq, clen, carith, ctostr, cload = ...
local rawget, rawset, error, select, getmetatable, setmetatable, type = rawget, rawset, error, select, getmetatable, setmetatable, type
local GET, SET, BASE, TYPE, mcache = {}, {}, {}, {}, {}
local getinfo = debug.getinfo
local function raise(msg)   -- with the position of the first caller outside this bridge
  local lv, i = 2
  repeat lv = lv + 1 i = getinfo(lv, 'S') until not i or i.source ~= '=tolua'
  error(msg, i and lv or 0)
end
local function pass(...)
  if ... == ERR then raise((select(2, ...))) end
  return ...
end
local function wrap(f) return function(...) return pass(f(...)) end end
cget, cset, ceq, clen, carith, ctostr, cload = wrap(cget), wrap(cset), wrap(ceq), wrap(clen), wrap(carith), wrap(ctostr), wrap(cload)
local function method(a, f, i)
  if a ~= MFUNC then return a end
  f = wrap(f) mcache[i] = f
  return f
end
local function index(self, k)
  local c = getmetatable(self)
  while c do
    local v = rawget(c, k)
    if v ~= nil then return v end
    v = rawget(c, GET)[k]
    if v then return v(self) end
    c = rawget(c, BASE)
  end
  return method(cget(self, k))
end
local function newindex(self, k, v)
  local c = getmetatable(self)
  while c do
    local s = rawget(c, SET)[k]
    if s then return s(self, v) end
    c = rawget(c, BASE)
  end
  cset(self, k, v)
end
local static = {}
function static.__index(t, k)
  local c = t
  while c do
    local g = rawget(c, GET)[k]
    if g then return g(t) end
    c = rawget(c, BASE)
    if c and k ~= 'New' then local v = rawget(c, k) if v ~= nil then return v end end
  end
  return method(cget(t, k))
end
function static.__newindex(t, k, v)
  local c = t
  while c do
    local s = rawget(c, SET)[k]
    if s then return s(t, v) end
    c = rawget(c, BASE)
  end
  cset(t, k, v)
end
local function op(name) return function(a, b) return carith(name, a, b) end end
local rt = { wrap = wrap, mcache = mcache }
function rt.newclass(typeobj)
  return setmetatable({ [GET] = {}, [SET] = {}, [TYPE] = typeobj, __index = index, __newindex = newindex,
    __gc = cgc, __eq = ceq, __len = clen, __tostring = ctostr, __add = op('op_Addition'), __sub = op('op_Subtraction'),
    __mul = op('op_Multiply'), __div = op('op_Division'), __unm = op('op_UnaryNegation') }, static)
end
function rt.classtype(t) return type(t) == 'table' and rawget(t, TYPE) or nil end
typeof = rt.classtype   -- tolua's typeof(classTable): the class's System.Type
function rt.setbase(c, b) rawset(c, BASE, b) end
function rt.regfunc(c, name, f) rawset(c, name, wrap(f)) end
function rt.regvar(c, name, g, s) rawget(c, GET)[name] = wrap(g) if s then rawget(c, SET)[name] = wrap(s) end end
function rt.get(t, k) return t[k] end
function rt.set(t, k, v) t[k] = v end
function rt.path(name)
  local v = _G
  for part in name:gmatch('[^%.]+') do
    if v == nil then return nil end
    v = v[part]
  end
  return v
end
function rt.traceback(m)
  if type(m) ~= 'string' then m = tostring(m) end
  return debug.traceback(m, 2)
end
function rt.start() if package.searchers[2] ~= cload then table.insert(package.searchers, 2, cload) end end
return rt
";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static IntPtr lastPtr;
        static Lua lastLua;

        public Lua L { get; private set; }
        /// <summary>Finds the bytes of a Lua file by its name (`require` name or DoFile path); null when there is none.</summary>
        public Func<string, byte[]> Loader;
        internal int errRef, mfuncRef, rtRef, mcacheRef, tracebackRef;
        readonly Stack<int> tables = new Stack<int>();     // registry refs of the open modules/class
        readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> metaOf = new Dictionary<Type, int>();
        int objectClass;

        public LuaState()
        {
            L = new Lua(true);
            states[L.Handle] = this;
            L.NewTable(); errRef = L.Ref(LuaRegistry.Index);
            L.NewTable(); mfuncRef = L.Ref(LuaRegistry.Index);
            if (L.LoadString(Runtime, "=tolua") != LuaStatus.OK) throw new LuaException(ToLua.Str(L, -1));
            L.RawGetInteger(LuaRegistry.Index, errRef);
            L.RawGetInteger(LuaRegistry.Index, mfuncRef);
            foreach (LuaCSFunction f in new LuaCSFunction[] { Reflect.Get, Reflect.Set, Reflect.Gc, Reflect.Eq, Reflect.Len, Reflect.Arith, ToLua.op_ToString, Load })
                PushFunction(L, f);
            if (L.PCall(10, 1, 0) != LuaStatus.OK) throw new LuaException(ToLua.Str(L, -1));
            rtRef = L.Ref(LuaRegistry.Index);
            PushRuntime("mcache"); mcacheRef = L.Ref(LuaRegistry.Index);
            PushRuntime("traceback"); tracebackRef = L.Ref(LuaRegistry.Index);
            objectClass = NewClass(typeof(object));
        }

        /// <summary>The state that owns the Lua thread L (the main one or a coroutine).</summary>
        public static LuaState Get(IntPtr L)
        {
            LuaState st;
            if (states.TryGetValue(L, out st)) return st;
            Lua l = S(L);
            l.RawGetInteger(LuaRegistry.Index, 1);
            IntPtr main = l.ToThread(-1).Handle;
            l.Pop(1);
            st = states[main];
            states[L] = st;
            return st;
        }

        internal static Lua S(IntPtr L)
        {
            if (L != lastPtr || lastLua == null) { lastLua = Lua.FromIntPtr(L); lastPtr = L; }
            return lastLua;
        }

        /// <summary>Makes `require` look for modules through Loader (after the preloaded ones); print logs.</summary>
        public void Start()
        {
            CallRuntime("start", 0);
            OpenPrint();
        }

        public void Dispose()
        {
            if (L == null) return;
            var gone = new List<IntPtr>();
            foreach (var kv in states) if (kv.Value == this) gone.Add(kv.Key);
            L.Close();
            foreach (IntPtr p in gone) states.Remove(p);
            lastLua = null; lastPtr = IntPtr.Zero;
            L = null;
            objects.Clear(); ids.Clear(); free.Clear();
        }

        // ---- running Lua ----

        public object[] DoString(string chunk, string chunkName = "LuaState.cs")
        {
            return Run(Encoding.UTF8.GetBytes(chunk), "=" + chunkName);
        }

        public object[] DoFile(string fileName)
        {
            byte[] bytes = Loader == null ? null : Loader(fileName);
            if (bytes == null) throw new LuaException("cannot open " + fileName);
            return Run(bytes, "@" + fileName);
        }

        public object[] Require(string name)
        {
            return Invoke("require", name);
        }

        object[] Run(byte[] bytes, string chunkName)
        {
            int top = L.GetTop();
            if (L.LoadBuffer(bytes, chunkName) != LuaStatus.OK)
            {
                string msg = ToLua.Str(L, -1);
                L.SetTop(top);
                throw new LuaException(msg);
            }
            return PCall(top, 0);
        }

        /// <summary>Calls the function sitting at top+1 with nargs arguments above it; returns its results.</summary>
        internal object[] PCall(int top, int nargs)
        {
            L.RawGetInteger(LuaRegistry.Index, tracebackRef);
            L.Insert(top + 1);
            if (L.PCall(nargs, -1, top + 1) != LuaStatus.OK)
            {
                string msg = ToLua.Str(L, -1);
                L.SetTop(top);
                throw new LuaException(msg);
            }
            int n = L.GetTop() - top - 1;
            object[] r = new object[n];
            for (int i = 0; i < n; i++) r[i] = ToLua.ToObject(L.Handle, top + 2 + i);
            L.SetTop(top);
            return r;
        }

        /// <summary>Calls a global function in protected mode.</summary>
        object[] Invoke(string name, params object[] args)
        {
            int top = L.GetTop();
            L.PushGlobalTable();
            L.PushString(name);
            L.RawGet(-2);
            L.Remove(-2);
            foreach (object a in args) ToLua.Push(L.Handle, a);
            return PCall(top, args.Length);
        }

        object Path(string name)
        {
            int top = L.GetTop();
            PushRuntime("path");
            L.PushString(name);
            object[] r = PCall(top, 1);
            return r.Length > 0 ? r[0] : null;
        }

        public LuaFunction GetFunction(string name)
        {
            return Path(name) as LuaFunction;
        }

        public LuaTable GetTable(string name)
        {
            return Path(name) as LuaTable;
        }

        // The `require` searcher: loads a module through Loader.
        static int Load(IntPtr p)
        {
            Lua l = S(p);
            LuaState st = Get(p);
            string name = ToLua.Str(l, 1);
            byte[] bytes = st.Loader == null ? null : st.Loader(name);
            if (bytes == null)
            {
                l.PushString("\n\tno module '" + name + "' in the loader");
                return 1;
            }
            if (l.LoadBuffer(bytes, "@" + name) != LuaStatus.OK) return LuaDLL.luaL_throw(p, ToLua.Str(l, -1));
            l.PushString(name);
            return 2;
        }

        // ---- runtime helpers ----

        internal void PushRuntime(string field)
        {
            L.RawGetInteger(LuaRegistry.Index, rtRef);
            L.GetField(-1, field);
            L.Remove(-2);
        }

        void CallRuntime(string field, int nargs)   // the arguments are already on the stack
        {
            int top = L.GetTop() - nargs;
            PushRuntime(field);
            L.Insert(top + 1);
            PCall(top, nargs);
        }

        // ---- modules and classes, as the wraps and LuaBinder register them ----

        public void BeginModule(string name)
        {
            if (name == null) L.PushGlobalTable();
            else
            {
                L.RawGetInteger(LuaRegistry.Index, tables.Peek());
                SubTable(name);
            }
            tables.Push(L.Ref(LuaRegistry.Index));
        }

        // Replaces the table on top by its field `name` (raw access), made a new table if missing.
        void SubTable(string name)
        {
            L.PushString(name);
            if (L.RawGet(-2) != LuaType.Table)
            {
                L.Pop(1);
                L.NewTable();
                L.PushString(name);
                L.PushCopy(-2);
                L.RawSet(-4);
            }
            L.Remove(-2);
        }

        void SetRaw(string name)   // table at -2, value at -1
        {
            L.PushString(name);
            L.Insert(-2);
            L.RawSet(-3);
        }

        public void EndModule()
        {
            L.Unref(LuaRegistry.Index, tables.Pop());
        }

        int NewClass(Type t)
        {
            ToLua.PushObject(L.Handle, t);
            CallRuntimeResult("newclass", 1);
            int r = L.Ref(LuaRegistry.Index);
            classes[t] = r;
            metaOf.Clear();
            return r;
        }

        void CallRuntimeResult(string field, int nargs)
        {
            int top = L.GetTop() - nargs;
            PushRuntime(field);
            L.Insert(top + 1);
            object[] r = PCall(top, nargs);
            ToLua.Push(L.Handle, r[0]);
            ((LuaBaseRef)r[0]).Dispose();
        }

        int ClassRef(Type t)
        {
            int r;
            return classes.TryGetValue(t, out r) ? r : NewClass(t);
        }

        /// <summary>The class table that is the metatable of objects of type t: the nearest registered type in its bases.</summary>
        internal int MetaOf(Type t)
        {
            int r;
            if (metaOf.TryGetValue(t, out r)) return r;
            r = objectClass;
            for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                if (classes.TryGetValue(b, out r)) break; else r = objectClass;
            metaOf[t] = r;
            return r;
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            int c = ClassRef(t);
            if (baseType != null && baseType != typeof(object))
            {
                L.RawGetInteger(LuaRegistry.Index, c);
                L.RawGetInteger(LuaRegistry.Index, ClassRef(baseType));
                CallRuntime("setbase", 2);
            }
            L.RawGetInteger(LuaRegistry.Index, tables.Peek());
            L.RawGetInteger(LuaRegistry.Index, c);
            SetRaw(name ?? t.Name);
            L.Pop(1);
            L.RawGetInteger(LuaRegistry.Index, c);
            tables.Push(L.Ref(LuaRegistry.Index));
        }

        public void EndClass()
        {
            EndModule();
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            L.RawGetInteger(LuaRegistry.Index, tables.Peek());
            L.PushString(name);
            PushFunction(L, func);
            CallRuntime("regfunc", 3);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            L.RawGetInteger(LuaRegistry.Index, tables.Peek());
            L.PushString(name);
            PushFunction(L, get);
            if (set == null) L.PushNil(); else PushFunction(L, set);
            CallRuntime("regvar", 4);
        }

        public void RegConstant(string name, double d)
        {
            L.RawGetInteger(LuaRegistry.Index, tables.Peek());
            L.PushString(name);
            // Lua 5.4 prints a whole float such as 5.0 as "5.0", while tolua's LuaJIT prints it as
            // "5". A whole value below 9e15 in magnitude is therefore pushed as an integer, so it
            // prints as tolua's would; 2.5 stays a float.
            if (d == Math.Floor(d) && Math.Abs(d) < 9e15) L.PushInteger((long)d); else L.PushNumber(d);
            L.RawSet(-3);
            L.Pop(1);
        }

        /// <summary>
        /// Registers a class that has no wrap (the stand-in's own): its table sits under its namespace,
        /// and Lua reaches its members by reflection, statics through the table, the rest through objects.
        /// </summary>
        public void RegType(Type t)
        {
            L.PushGlobalTable();
            string path = t.FullName.Replace('+', '.');
            string[] parts = path.Split('.');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                SubTable(parts[i]);
            }
            int c = ClassRef(t);
            for (Type b = t.BaseType; b != null && b != typeof(object); b = b.BaseType)
            {
                int bc;
                if (!classes.TryGetValue(b, out bc)) continue;
                L.RawGetInteger(LuaRegistry.Index, c);
                L.RawGetInteger(LuaRegistry.Index, bc);
                CallRuntime("setbase", 2);
                break;
            }
            L.RawGetInteger(LuaRegistry.Index, c);
            SetRaw(parts[parts.Length - 1]);
            L.Pop(1);
        }
    }
}
