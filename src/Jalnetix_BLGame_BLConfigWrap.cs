/*
 * Exposes the BLConfig class to Lua scripts through the ToLua binding. Register installs a class
 * table whose methods, constructor and properties dispatch to the static callbacks below. Each
 * callback reads its arguments from the Lua stack, with the BLConfig instance at index 1. It then
 * calls or assigns the matching member on the C# object, pushes any result and returns how many
 * values it pushed. Exceptions inside a callback are caught and handed to LuaDLL.toluaL_exception
 * so they surface as Lua errors instead of unwinding into the native Lua runtime.
 */
using System;
using LuaInterface;

public class Jalnetix_BLGame_BLConfigWrap
{
	/// <summary>
	/// Must run on a LuaState before any script touches the class. Every RegFunction and RegVar
	/// call belongs between BeginClass and EndClass, because they attach entries to the class table
	/// that BeginClass opened.
	/// </summary>
	public static void Register(LuaState L)
	{
		// System.Object is given as the base type, so the Lua class inherits only what ToLua
		// registers for object.
		L.BeginClass(typeof(Jalnetix.BLGame.BLConfig), typeof(System.Object));
		// The names given here are the ones Lua code uses, so renaming a string changes the
		// script-facing API even if the C# member stays the same.
		L.RegFunction("SetFishInfo", SetFishInfo);
		L.RegFunction("SetBombRect", SetBombRect);
		L.RegFunction("SetScreenLimit", SetScreenLimit);
		L.RegFunction("InScreen", InScreen);
		L.RegFunction("SetPoolName", SetPoolName);
		L.RegFunction("WorldToUIPos", WorldToUIPos);
		// "New" maps to the constructor callback, so scripts create instances with BLConfig.New().
		L.RegFunction("New", _CreateJalnetix_BLGame_BLConfig);
		// Lets Lua's tostring() on an instance go through ToLua's shared ToString handler.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback, so reading or assigning the field from
		// Lua runs the matching get_ or set_ method below.
		L.RegVar("maxCatchFishCount", get_maxCatchFishCount, set_maxCatchFishCount);
		// The Lua name keeps the C# spelling dataScrennWidth, so scripts must use that exact key.
		L.RegVar("dataScrennWidth", get_dataScrennWidth, set_dataScrennWidth);
		L.RegVar("dataScreenHeight", get_dataScreenHeight, set_dataScreenHeight);
		L.RegVar("fishSpeed", get_fishSpeed, set_fishSpeed);
		L.RegVar("fishMul", get_fishMul, set_fishMul);
		L.RegVar("fishMoveInterval", get_fishMoveInterval, set_fishMoveInterval);
		L.RegVar("bulletSpeed", get_bulletSpeed, set_bulletSpeed);
		L.RegVar("bulletColCount", get_bulletColCount, set_bulletColCount);
		L.RegVar("fishPauseTimes", get_fishPauseTimes, set_fishPauseTimes);
		L.RegVar("bombRangeWidth", get_bombRangeWidth, set_bombRangeWidth);
		L.RegVar("bombRangeHeight", get_bombRangeHeight, set_bombRangeHeight);
		L.RegVar("canLockFishKind", get_canLockFishKind, set_canLockFishKind);
		L.RegVar("screenlimit", get_screenlimit, set_screenlimit);
		L.RegVar("prefabPoolName", get_prefabPoolName, set_prefabPoolName);
		L.RegVar("uiPoolName", get_uiPoolName, set_uiPoolName);
		// Both camera properties pass null as the setter, so scripts can read them but not assign
		// them.
		L.RegVar("sceneCamera", get_sceneCamera, null);
		L.RegVar("uiCamera", get_uiCamera, null);
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a LuaCSFunction callback invokable from native code; ahead-of-time
	/// compiled platforms need this to hand a static method to the Lua runtime.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateJalnetix_BLGame_BLConfig(IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on the stack, which here is the number of
			// arguments passed to New.
			int count = LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound. For example, BLConfig.New() gives count
			// 0 and succeeds, while BLConfig.New(1) gives count 1 and raises the error below.
			if (count == 0)
			{
				Jalnetix.BLGame.BLConfig obj = new Jalnetix.BLGame.BLConfig();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message, and its return value is passed
				// back as the callback's result.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Jalnetix.BLGame.BLConfig.New");
			}
		}
		catch(Exception e)
		{
			// Converts any C# exception from construction or pushing into a Lua error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetFishInfo(IntPtr L)
	{
		try
		{
			// The count includes the instance itself, so 3 means self plus two arrays; a call with
			// a different number of values is rejected before anything is read.
			ToLua.CheckArgsCount(L, 3);
			// Unlike the property getters, method calls use CheckObject, which validates that
			// index 1 is a BLConfig before the cast.
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)ToLua.CheckObject<Jalnetix.BLGame.BLConfig>(L, 1);
			// Both Lua arguments are read as Int32 arrays by CheckNumberArray before SetFishInfo
			// receives them.
			System.Int32[] arg0 = ToLua.CheckNumberArray<System.Int32>(L, 2);
			System.Int32[] arg1 = ToLua.CheckNumberArray<System.Int32>(L, 3);
			obj.SetFishInfo(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBombRect(IntPtr L)
	{
		try
		{
			// Self plus a width and a height, both read as numbers and narrowed to float.
			ToLua.CheckArgsCount(L, 3);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)ToLua.CheckObject<Jalnetix.BLGame.BLConfig>(L, 1);
			// luaL_checknumber yields a double, so the float cast can lose precision for values
			// needing more than single precision.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.SetBombRect(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetScreenLimit(IntPtr L)
	{
		try
		{
			// Five values: self plus the four floats forwarded to SetScreenLimit in stack order,
			// index 2 first.
			ToLua.CheckArgsCount(L, 5);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)ToLua.CheckObject<Jalnetix.BLGame.BLConfig>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			// Argument order is preserved exactly, so the Lua call must list the four limits in
			// the same order as the C# parameters.
			obj.SetScreenLimit(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InScreen(IntPtr L)
	{
		try
		{
			// Self plus one position.
			ToLua.CheckArgsCount(L, 2);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)ToLua.CheckObject<Jalnetix.BLGame.BLConfig>(L, 1);
			// The position is read with ToVector3, which converts a Lua Vector3 value at index 2.
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			// The bool result is pushed as a native Lua boolean, and returning 1 tells Lua one
			// value is available.
			bool o = obj.InScreen(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPoolName(IntPtr L)
	{
		try
		{
			// Self plus two strings, read with CheckString and forwarded in order to SetPoolName.
			ToLua.CheckArgsCount(L, 3);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)ToLua.CheckObject<Jalnetix.BLGame.BLConfig>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.SetPoolName(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WorldToUIPos(IntPtr L)
	{
		try
		{
			// Self plus one world position; the converted position is pushed back with ToLua.Push
			// as the single return value.
			ToLua.CheckArgsCount(L, 2);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)ToLua.CheckObject<Jalnetix.BLGame.BLConfig>(L, 1);
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			UnityEngine.Vector3 o = obj.WorldToUIPos(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxCatchFishCount(IntPtr L)
	{
		// Declared outside the try so the catch block can still see whether the receiver was
		// retrieved.
		object o = null;

		try
		{
			// ToObject takes whatever object sits at index 1 without a type check, so a nil
			// receiver leaves o null and the field read below throws.
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			int ret = obj.maxCatchFishCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// Passing o lets the handler distinguish a nil receiver, for which this message
			// applies, from other failures.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index maxCatchFishCount on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dataScrennWidth(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float ret = obj.dataScrennWidth;
			// Float fields are pushed with lua_pushnumber; int fields such as maxCatchFishCount
			// use lua_pushinteger.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dataScrennWidth on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dataScreenHeight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float ret = obj.dataScreenHeight;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dataScreenHeight on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fishSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// Array fields are pushed with ToLua.Push, and a script assigns a new array through
			// the setter rather than receiving a numeric value.
			System.Int32[] ret = obj.fishSpeed;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fishSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fishMul(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			System.Int32[] ret = obj.fishMul;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fishMul on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fishMoveInterval(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float ret = obj.fishMoveInterval;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fishMoveInterval on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bulletSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float ret = obj.bulletSpeed;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bulletSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bulletColCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// bulletColCount is an int field and is pushed with lua_pushinteger.
			int ret = obj.bulletColCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bulletColCount on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fishPauseTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float ret = obj.fishPauseTimes;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fishPauseTimes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bombRangeWidth(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float ret = obj.bombRangeWidth;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bombRangeWidth on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bombRangeHeight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float ret = obj.bombRangeHeight;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bombRangeHeight on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_canLockFishKind(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			int ret = obj.canLockFishKind;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index canLockFishKind on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_screenlimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			Jalnetix.BLGame.ScreenLimit ret = obj.screenlimit;
			// ScreenLimit is pushed with PushValue and read back in its setter through
			// StackTraits<ScreenLimit>.Check, so the same representation round-trips between
			// getter and setter.
			ToLua.PushValue(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index screenlimit on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sceneCamera(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			UnityEngine.Camera ret = obj.sceneCamera;
			// Cameras are pushed with PushSealed, the ToLua push path used for sealed class types
			// such as UnityEngine.Camera.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sceneCamera on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_prefabPoolName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			string ret = obj.prefabPoolName;
			// Strings are pushed directly with lua_pushstring; the setters read them back with
			// CheckString.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index prefabPoolName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_uiPoolName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			string ret = obj.uiPoolName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index uiPoolName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_uiCamera(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			UnityEngine.Camera ret = obj.uiCamera;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index uiCamera on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxCatchFishCount(IntPtr L)
	{
		// Setters follow the getter pattern: o is kept outside the try so a nil receiver reported
		// in the catch gets the index message. They do not check the argument count and read only
		// index 2.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// The double from Lua is cast to int, which truncates toward zero; for example, 3.9
			// stores 3 and -2.7 stores -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.maxCatchFishCount = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index maxCatchFishCount on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dataScrennWidth(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// Narrowed from double to float before assignment, the same conversion used by the
			// method callbacks.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dataScrennWidth = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dataScrennWidth on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dataScreenHeight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dataScreenHeight = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dataScreenHeight on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fishSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// CheckNumberArray converts the Lua array at index 2 into an Int32 array, and that
			// array becomes the field's new value.
			System.Int32[] arg0 = ToLua.CheckNumberArray<System.Int32>(L, 2);
			obj.fishSpeed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fishSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fishMul(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			System.Int32[] arg0 = ToLua.CheckNumberArray<System.Int32>(L, 2);
			obj.fishMul = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fishMul on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fishMoveInterval(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.fishMoveInterval = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fishMoveInterval on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bulletSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.bulletSpeed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bulletSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bulletColCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// Same truncating int conversion as maxCatchFishCount, so a fractional count such as
			// 2.5 becomes 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.bulletColCount = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bulletColCount on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fishPauseTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.fishPauseTimes = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fishPauseTimes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bombRangeWidth(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.bombRangeWidth = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bombRangeWidth on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bombRangeHeight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.bombRangeHeight = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bombRangeHeight on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_canLockFishKind(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// Truncated to int like the other integer setters.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.canLockFishKind = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index canLockFishKind on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_screenlimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// StackTraits<ScreenLimit>.Check validates and converts the value at index 2, so a
			// value of the wrong kind raises an error rather than assigning.
			Jalnetix.BLGame.ScreenLimit arg0 = StackTraits<Jalnetix.BLGame.ScreenLimit>.Check(L, 2);
			obj.screenlimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index screenlimit on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prefabPoolName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// CheckString reads the Lua string at index 2 before prefabPoolName is replaced.
			string arg0 = ToLua.CheckString(L, 2);
			obj.prefabPoolName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index prefabPoolName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_uiPoolName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.BLGame.BLConfig obj = (Jalnetix.BLGame.BLConfig)o;
			// Same string conversion as prefabPoolName; uiPoolName and prefabPoolName are also
			// both set together by SetPoolName.
			string arg0 = ToLua.CheckString(L, 2);
			obj.uiPoolName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index uiPoolName on a nil value");
		}
	}
}
