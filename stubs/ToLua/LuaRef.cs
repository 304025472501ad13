// Stand-in for tolua's LuaBaseRef, LuaFunction, LuaTable, EventObject, LuaException and the callback types.
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }

    public static class Debugger
    {
        public static void Log(string msg) { UnityEngine.Debug.Log(msg); }
    }

    public enum EventOp { None, Add, Sub }

    /// <summary>What Lua's `obj.Event + f` / `obj.Event - f` gives the event's setter.</summary>
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public Delegate func;
        public Type type;

        public EventObject(Type t) { type = t; }
    }

    /// <summary>A Lua value held by C# through a registry reference.</summary>
    public abstract class LuaBaseRef : IDisposable
    {
        internal readonly LuaState state;
        internal int reference;
        static readonly ConcurrentQueue<(LuaState, int)> lost = new ConcurrentQueue<(LuaState, int)>();

        internal LuaBaseRef(LuaState st, int r)
        {
            state = st;
            reference = r;
            (LuaState, int) x;
            while (lost.TryDequeue(out x)) if (x.Item1.L != null) x.Item1.L.Unref(LuaRegistry.Index, x.Item2);
        }

        ~LuaBaseRef()
        {
            if (reference > 0) lost.Enqueue((state, reference));
        }

        public int GetReference() { return reference; }

        public virtual void Dispose()
        {
            if (reference > 0 && state.L != null) state.L.Unref(LuaRegistry.Index, reference);
            reference = 0;
            GC.SuppressFinalize(this);
        }

        internal Lua Push(Lua l)
        {
            if (reference <= 0 || state.L == null) throw new LuaException("the Lua value was disposed");
            l.RawGetInteger(LuaRegistry.Index, reference);
            return l;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        LuaTable self;

        internal LuaFunction(LuaState st, int r) : base(st, r) { }

        /// <summary>The LuaFunction behind a handle that the stand-in hands to DelegateFactory's factories.</summary>
        public static LuaFunction FromHandle(IntPtr handle)
        {
            return (LuaFunction)GCHandle.FromIntPtr(handle).Target;
        }

        internal LuaFunction Bind(LuaTable t)
        {
            Push(state.L);
            return new LuaFunction(state, state.L.Ref(LuaRegistry.Index)) { self = t };
        }

        /// <summary>Calls the function in protected mode; a Lua error comes back as LuaException.</summary>
        public object[] Call(params object[] args)
        {
            Lua l = state.L;
            int top = l.GetTop();
            Push(l);
            int n = 0;
            if (self != null) { self.Push(l); n++; }
            if (args != null) foreach (object a in args) { ToLua.Push(l.Handle, a); n++; }
            return state.PCall(top, n);
        }

        /// <summary>
        /// tolua's Call&lt;T1&gt; returns nothing; this one hands back the function's results as an
        /// object[].
        /// </summary>
        public object[] Call<T1>(T1 arg1)
        {
            return Call(new object[] { arg1 });
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState st, int r) : base(st, r) { }

        object Get(object key)
        {
            Lua l = state.L;
            int top = l.GetTop();
            state.PushRuntime("get");
            Push(l);
            ToLua.Push(l.Handle, key);
            object[] r = state.PCall(top, 2);
            return r.Length > 0 ? r[0] : null;
        }

        void Set(object key, object value)
        {
            Lua l = state.L;
            int top = l.GetTop();
            state.PushRuntime("set");
            Push(l);
            ToLua.Push(l.Handle, key);
            ToLua.Push(l.Handle, value);
            state.PCall(top, 3);
        }

        public object this[string key] { get { return Get(key); } set { Set(key, value); } }
        public object this[int key] { get { return Get(key); } set { Set(key, value); } }

        public int Length
        {
            get
            {
                Lua l = Push(state.L);
                int n = (int)l.RawLen(-1);
                l.Pop(1);
                return n;
            }
        }

        /// <summary>The values at 1..Length.</summary>
        public object[] ToArray()
        {
            object[] r = new object[Length];
            for (int i = 0; i < r.Length; i++) r[i] = this[i + 1];
            return r;
        }
    }
}
