/*
 * Registers Jalnetix.Net.Header with Lua. Register binds each Lua name to a static callback, and
 * each callback reads its arguments from the Lua stack L and returns how many values it pushed.
 * Getters push the chosen uint field as a Lua number. Setters take the new value from stack slot 2
 * and push nothing. Exceptions are caught in every callback and turned into Lua errors instead of
 * unwinding into native code.
 */
using System;
using System.Security;
using LuaInterface;

/// <summary>
/// Exposes Jalnetix.Net.Header to Lua. Scripts can create a header with New and read or write its
/// five uint fields by the names registered below.
/// </summary>
public class Jalnetix_Net_HeaderWrap
{
	/// <summary>
	/// BeginClass opens the class and EndClass closes it, so every RegFunction and RegVar must sit
	/// between the two calls to be attached to Header.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Jalnetix.Net.Header), typeof(System.Object));
		L.RegFunction("New", _CreateJalnetix_Net_Header);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("uMessageSize", get_uMessageSize, set_uMessageSize);
		L.RegVar("bMainID", get_bMainID, set_bMainID);
		L.RegVar("bAssistantID", get_bAssistantID, set_bAssistantID);
		L.RegVar("bHandleCode", get_bHandleCode, set_bHandleCode);
		L.RegVar("bReserve", get_bReserve, set_bReserve);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method, which ahead-of-time compiled
	/// builds need for callbacks handed to C.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateJalnetix_Net_Header(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed. Only a bare New() is accepted;
			// New(x) or any other count reaches the invalid-arguments error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Jalnetix.Net.Header obj = new Jalnetix.Net.Header();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error and does not come back normally; the return only
				// satisfies the int signature.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Jalnetix.Net.Header.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_uMessageSize(IntPtr L)
	{
		// o is declared before try so the catch can pass whatever was fetched to toluaL_exception,
		// together with the nil-index message.
		object o = null;

		try
		{
			// ToObject does no type check. A value of another type fails at the cast, and a nil
			// fails at the cast or the field read; both end in the catch.
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint ret = obj.uMessageSize;
			// Every uint fits exactly in a Lua number, so values up to 4294967295 come back to Lua
			// unchanged.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index uMessageSize on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bMainID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint ret = obj.bMainID;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bMainID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bAssistantID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint ret = obj.bAssistantID;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bAssistantID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bHandleCode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint ret = obj.bHandleCode;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bHandleCode on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bReserve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint ret = obj.bReserve;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bReserve on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_uMessageSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The cast truncates
			// toward zero, so 7.9 is stored as 7. Every setter below converts its value the same
			// way.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.uMessageSize = arg0;
			// A property assignment returns zero results, so nothing is left on the Lua stack.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index uMessageSize on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bMainID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.bMainID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bMainID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bAssistantID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.bAssistantID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bAssistantID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bHandleCode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.bHandleCode = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bHandleCode on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bReserve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.Header obj = (Jalnetix.Net.Header)o;
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.bReserve = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bReserve on a nil value");
		}
	}
}
