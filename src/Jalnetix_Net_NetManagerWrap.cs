/*
 * Exposes Jalnetix.Net.NetManager to Lua. New builds a manager around a ClientSocket, six methods
 * forward straight to the C# instance, and the cs property reads or replaces that socket. The
 * method callbacks expect the manager in stack slot 1, so Lua must call them with colon syntax,
 * such as mgr:OnUpdate(). Every callback returns the number of values it pushed and turns
 * exceptions into Lua errors. The wrapper has no fields; all state lives in the NetManager
 * objects.
 */
using System;
using System.Security;
using LuaInterface;

public class Jalnetix_Net_NetManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Jalnetix.Net.NetManager), typeof(System.Object));
		L.RegFunction("AddHandler", AddHandler);
		L.RegFunction("OnUpdate", OnUpdate);
		L.RegFunction("AddPacket", AddPacket);
		L.RegFunction("GetPacket", GetPacket);
		L.RegFunction("Handler", Handler);
		L.RegFunction("Clear", Clear);
		L.RegFunction("New", _CreateJalnetix_Net_NetManager);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("cs", get_cs, set_cs);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateJalnetix_Net_NetManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Exactly one argument is required. CheckObject raises a Lua error if that argument is
			// another type. Zero or two arguments reach the throw below.
			if (count == 1)
			{
				Jalnetix.Net.ClientSocket arg0 = (Jalnetix.Net.ClientSocket)ToLua.CheckObject<Jalnetix.Net.ClientSocket>(L, 1);
				Jalnetix.Net.NetManager obj = new Jalnetix.Net.NetManager(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Jalnetix.Net.NetManager.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddHandler(IntPtr L)
	{
		try
		{
			// CheckArgsCount includes self, so 2 means the manager plus one handler. A dot call
			// such as mgr.AddHandler(h) passes only one argument and fails this check.
			ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.NetManager obj = (Jalnetix.Net.NetManager)ToLua.CheckObject<Jalnetix.Net.NetManager>(L, 1);
			// Because CheckObject is given the interface type, it accepts any object that
			// implements IHandler.
			Jalnetix.Net.IHandler arg0 = (Jalnetix.Net.IHandler)ToLua.CheckObject<Jalnetix.Net.IHandler>(L, 2);
			obj.AddHandler(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.NetManager obj = (Jalnetix.Net.NetManager)ToLua.CheckObject<Jalnetix.Net.NetManager>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddPacket(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.NetManager obj = (Jalnetix.Net.NetManager)ToLua.CheckObject<Jalnetix.Net.NetManager>(L, 1);
			Jalnetix.Net.NetPacket arg0 = (Jalnetix.Net.NetPacket)ToLua.CheckObject<Jalnetix.Net.NetPacket>(L, 2);
			obj.AddPacket(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPacket(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.NetManager obj = (Jalnetix.Net.NetManager)ToLua.CheckObject<Jalnetix.Net.NetManager>(L, 1);
			// Whatever GetPacket returns is pushed as the single result.
			Jalnetix.Net.NetPacket o = obj.GetPacket();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Handler(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.NetManager obj = (Jalnetix.Net.NetManager)ToLua.CheckObject<Jalnetix.Net.NetManager>(L, 1);
			obj.Handler();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.NetManager obj = (Jalnetix.Net.NetManager)ToLua.CheckObject<Jalnetix.Net.NetManager>(L, 1);
			obj.Clear();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cs(IntPtr L)
	{
		object o = null;

		try
		{
			// Unlike the methods above, the property accessors read slot 1 with ToObject and do no
			// type check. A wrong or nil receiver shows up as a failed cast or field access and is
			// reported through the catch.
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetManager obj = (Jalnetix.Net.NetManager)o;
			Jalnetix.Net.ClientSocket ret = obj.cs;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cs on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_cs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetManager obj = (Jalnetix.Net.NetManager)o;
			// The new value must pass CheckObject as a ClientSocket before it replaces cs.
			Jalnetix.Net.ClientSocket arg0 = (Jalnetix.Net.ClientSocket)ToLua.CheckObject<Jalnetix.Net.ClientSocket>(L, 2);
			obj.cs = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cs on a nil value");
		}
	}
}
