/*
 * Exposes the Jalnetix.Net.DataBase type to Lua through the tolua runtime. Register builds one
 * class table in which each constructor, method, constant and property maps to one static callback
 * here. Each callback follows the same path: it checks the argument count, takes the DataBase
 * instance from stack slot 1, converts the remaining slots to C# values, calls the matching
 * DataBase member and pushes any result back. C# exceptions are caught in each callback and turned
 * into Lua errors, so they never unwind through native Lua frames. The callbacks keep no state of
 * their own, so buffer contents and read or write position live only in the DataBase object passed
 * as self.
 */
using LuaInterface;

/// <summary>
/// Binds Jalnetix.Net.DataBase to Lua. Each static function below is a Lua C function: it reads its
/// arguments from the Lua stack and returns how many results it pushed.
/// </summary>
public class Jalnetix_Net_DataBaseWrap
{
	/// <summary>
	/// Must be called on an open LuaState. BeginClass and EndClass bracket the entries, and every
	/// RegFunction, RegConstant and RegVar between them lands on the DataBase class table. A member
	/// that has a callback below but no entry here cannot be reached from Lua, and an entry here is
	/// the only link Lua has to a callback.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// System.Object is passed as the base type, so the DataBase class table is chained to the
		// one registered for object.
		L.BeginClass(typeof(Jalnetix.Net.DataBase), typeof(System.Object));
		// Lua calls these with colon syntax, for example buf:ReadInt(), so self arrives in slot 1.
		// Every argument count checked below includes that slot: ReadInt checks for 1 and
		// ReadBytes(n) checks for 2.
		L.RegFunction("AddPackHandle", AddPackHandle);
		L.RegFunction("UnPackBody", UnPackBody);
		L.RegFunction("UnPack", UnPack);
		L.RegFunction("PackBody", PackBody);
		L.RegFunction("Build", Build);
		L.RegFunction("Pack", Pack);
		L.RegFunction("ReadByte", ReadByte);
		L.RegFunction("ReadBytes", ReadBytes);
		L.RegFunction("ReadUInt", ReadUInt);
		L.RegFunction("ReadUInts", ReadUInts);
		L.RegFunction("ReadUShort", ReadUShort);
		L.RegFunction("ReadUShorts", ReadUShorts);
		L.RegFunction("ReadULong", ReadULong);
		L.RegFunction("ReadULongs", ReadULongs);
		L.RegFunction("ReadInt", ReadInt);
		L.RegFunction("ReadInts", ReadInts);
		L.RegFunction("ReadInt16", ReadInt16);
		L.RegFunction("ReadShort", ReadShort);
		L.RegFunction("ReadShorts", ReadShorts);
		L.RegFunction("ReadInt64", ReadInt64);
		L.RegFunction("ReadLong", ReadLong);
		L.RegFunction("ReadLongs", ReadLongs);
		L.RegFunction("ReadIntAry", ReadIntAry);
		L.RegFunction("ReadInt64Ary", ReadInt64Ary);
		L.RegFunction("ReadFloat", ReadFloat);
		L.RegFunction("ReadFloats", ReadFloats);
		L.RegFunction("ReadDouble", ReadDouble);
		L.RegFunction("ReadDoubles", ReadDoubles);
		L.RegFunction("ReadUIntNum", ReadUIntNum);
		L.RegFunction("ReadIntNum", ReadIntNum);
		L.RegFunction("ReadInt16Num", ReadInt16Num);
		L.RegFunction("ReadInt64Num", ReadInt64Num);
		L.RegFunction("ReadFloatNum", ReadFloatNum);
		L.RegFunction("ReadDoubleNum", ReadDoubleNum);
		L.RegFunction("ReadNumber", ReadNumber);
		L.RegFunction("ReadString", ReadString);
		L.RegFunction("AutoReadString", AutoReadString);
		L.RegFunction("ReadStrings", ReadStrings);
		L.RegFunction("WriteByte", WriteByte);
		L.RegFunction("WriteBytes", WriteBytes);
		L.RegFunction("WriteInt", WriteInt);
		L.RegFunction("WriteShort", WriteShort);
		L.RegFunction("WriteInt16", WriteInt16);
		L.RegFunction("ReWriteInt", ReWriteInt);
		L.RegFunction("ReWriteInt16", ReWriteInt16);
		L.RegFunction("WriteInt64", WriteInt64);
		L.RegFunction("WriteLong", WriteLong);
		L.RegFunction("WriteFloat", WriteFloat);
		L.RegFunction("WriteDouble", WriteDouble);
		L.RegFunction("WriteUInt", WriteUInt);
		L.RegFunction("WriteSting", WriteSting);
		L.RegFunction("WriteString", WriteString);
		L.RegFunction("WriteUShort", WriteUShort);
		L.RegFunction("WriteULong", WriteULong);
		L.RegFunction("Pad", Pad);
		L.RegFunction("SkipTo", SkipTo);
		// The constructor is reached as DataBase.New() from Lua rather than by calling the class
		// table.
		L.RegFunction("New", _CreateJalnetix_Net_DataBase);
		// Lets tostring(buf) in Lua produce the C# object's string form.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Both constants are registered as literal numbers, so Lua reads exactly these values and
		// not anything queried from the DataBase type while the program runs.
		L.RegConstant("HEAD_LEN", 20);
		L.RegConstant("MAX_SEND_SIZE", 2044);
		// Each RegVar pairs a getter with a setter. Reading buf.ipos in Lua runs get_ipos, and
		// assigning buf.ipos = 4 runs set_ipos.
		L.RegVar("header", get_header, set_header);
		L.RegVar("ipos", get_ipos, set_ipos);
		L.RegVar("bytes", get_bytes, set_bytes);
		L.RegVar("onUnPack", get_onUnPack, set_onUnPack);
		// data, len and index get a null setter, so Lua can read them but has no way to assign
		// them.
		L.RegVar("data", get_data, null);
		L.RegVar("len", get_len, null);
		L.RegVar("index", get_index, null);
		L.RegVar("mainID", get_mainID, set_mainID);
		L.RegVar("subID", get_subID, set_subID);
		L.EndClass();
	}

	/// <summary>
	/// Handles DataBase.New. lua_gettop counts everything on the stack, so any argument at all,
	/// even a single nil, takes the error branch and only a bare New() builds an object. The
	/// MonoPInvokeCallback attribute on this and every other callback lets the runtime hand the
	/// static method to native Lua as a function pointer, which ahead-of-time platforms such as
	/// IL2CPP require.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateJalnetix_Net_DataBase(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Jalnetix.Net.DataBase obj = new Jalnetix.Net.DataBase();
				// PushObject wraps the new instance as userdata tied to the DataBase metatable, so
				// the methods and properties registered above work on it. Returning 1 tells Lua
				// that one result was pushed.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Raises a Lua error carrying this message instead of pushing a result.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Jalnetix.Net.DataBase.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts any C# exception, such as one thrown by the constructor, into a Lua error
			// so it does not unwind through native frames.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Expects self plus two Lua functions, 3 stack values in all. CheckArgsCount raises a Lua
	/// error for any other total, and CheckLuaFunction raises if a slot holds a value of the wrong
	/// type. The two function references go to DataBase.AddPackHandle in stack order, and this
	/// wrapper pushes nothing back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddPackHandle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			obj.AddPackHandle(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and pushes nothing. Whatever UnPackBody reads or changes is observed
	/// afterwards through the properties and Read methods on the same object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnPackBody(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			obj.UnPackBody();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes self and one byte buffer, 2 stack values in all, and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnPack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			// CheckByteBuffer accepts either a Lua string, taken as raw bytes, or a C# byte array,
			// so a packet held as a Lua string can be passed in directly.
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			obj.UnPack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and pushes nothing. Any result of PackBody is read back through the object's
	/// properties.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PackBody(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			obj.PackBody();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and pushes nothing. Any effect of Build shows only in the DataBase object's
	/// own state.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Build(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			obj.Build();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and pushes nothing, like PackBody and Build.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Pack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			obj.Pack();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// lua_pushnumber stores the byte as a Lua number, so a byte of 200 arrives in Lua as 200 and
	/// not as a one-character string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadByte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Byte o = obj.ReadByte();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The count in slot 2 is read with luaL_checknumber, which raises a Lua error for a
	/// non-number. It is then cast to int, which truncates toward zero: ReadBytes(3.9) passes 3 and
	/// ReadBytes(-1.5) passes -1. The returned array is pushed with ToLua.Push as a C# array
	/// object, not as a Lua table.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Byte[] o = obj.ReadBytes(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// A UInt32 fits exactly in a Lua number, which is a double, so every value up to 4294967295
	/// comes through unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.UInt32 o = obj.ReadUInt();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles the count the same way as ReadBytes: it is truncated to int before DataBase sees it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUInts(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.UInt32[] o = obj.ReadUInts(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// A UInt16 result from 0 to 65535 is pushed as a plain Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.UInt16 o = obj.ReadUShort();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The count is truncated to int as in ReadBytes, and the UInt16 array is pushed as a C# array
	/// object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUShorts(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.UInt16[] o = obj.ReadUShorts(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// tolua_pushuint64 is used instead of lua_pushnumber because a double holds integers exactly
	/// only up to 2^53. As a double, 9007199254740993 (2^53 + 1) would come back as
	/// 9007199254740992. Lua therefore receives a tolua 64-bit unsigned value, not a plain number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadULong(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.UInt64 o = obj.ReadULong();
			LuaInterface.LuaDLL.tolua_pushuint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a truncated int count and pushes the UInt64 array as a C# array object, so its
	/// elements keep full 64-bit precision.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadULongs(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.UInt64[] o = obj.ReadULongs(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushed with lua_pushinteger, while ReadInt16 and ReadUInt use lua_pushnumber. Any Int32 is
	/// exact either way.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 o = obj.ReadInt();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a count truncated to int and pushes the resulting Int32 array as a C# array object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInts(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int32[] o = obj.ReadInts(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// ReadInt16 and ReadShort call separate DataBase methods through identical wrappers. Each
	/// pushes a signed 16-bit result, so -1 arrives as the Lua number -1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt16(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int16 o = obj.ReadInt16();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same wrapper shape as ReadInt16, with one stack value in and one number out.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int16 o = obj.ReadShort();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The count is truncated to int before the call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadShorts(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int16[] o = obj.ReadShorts(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushed with tolua_pushint64 for the same precision reason as ReadULong: an Int64 above 2^53
	/// would lose low bits as a double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int64 o = obj.ReadInt64();
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Uses the same 64-bit push as ReadInt64, so results keep their full precision in Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadLong(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int64 o = obj.ReadLong();
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a truncated int count and pushes an Int64 array, whose elements keep 64-bit precision
	/// because they stay C# values.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadLongs(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int64[] o = obj.ReadLongs(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unlike ReadInts, slot 2 goes through ToVarObject. It hands over the Lua value as a boxed C#
	/// object of whatever type it holds, with a Lua number arriving as a double, and does no type
	/// check here. DataBase.ReadIntAry decides how to interpret the value, and any exception it
	/// throws comes back to Lua through the catch.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadIntAry(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			System.Int32[] o = obj.ReadIntAry(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes an untyped argument like ReadIntAry; interpreting it is left entirely to
	/// DataBase.ReadInt64Ary.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt64Ary(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			System.Int64[] o = obj.ReadInt64Ary(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The Single is widened to double for lua_pushnumber, so 0.1f appears in Lua as
	/// 0.10000000149011612 rather than 0.1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadFloat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Single o = obj.ReadFloat();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a count truncated to int and pushes the Single array as a C# array object, so its
	/// elements are not widened here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadFloats(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single[] o = obj.ReadFloats(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// A Double maps directly to a Lua number with no loss.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadDouble(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Double o = obj.ReadDouble();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a count truncated to int and pushes the Double array as a C# array object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadDoubles(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Double[] o = obj.ReadDoubles(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self. The UInt32 result is exact as a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUIntNum(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.UInt32 o = obj.ReadUIntNum();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and pushes the Int32 result with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadIntNum(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 o = obj.ReadIntNum();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and pushes the signed 16-bit result as a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt16Num(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int16 o = obj.ReadInt16Num();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and pushes the result as a tolua int64 to keep all 64 bits.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt64Num(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int64 o = obj.ReadInt64Num();
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one argument besides self, unlike ReadDoubleNum, which takes none. That argument is
	/// truncated to int as in ReadBytes, and the Single result is widened to double when pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadFloatNum(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single o = obj.ReadFloatNum(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and pushes the Double result unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadDoubleNum(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Double o = obj.ReadDoubleNum();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one argument, truncated to int, and returns a Single that is widened to double when
	/// pushed, as in ReadFloat.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadNumber(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single o = obj.ReadNumber(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The argument goes through ToVarObject untyped, while AutoReadString takes a checked int, so
	/// this wrapper passes strings, numbers or nil to DataBase.ReadString without complaint.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			System.String o = obj.ReadString(arg0);
			// lua_pushstring converts the C# string into a Lua string value.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The argument is checked as a number and truncated to int before the call; the string result
	/// is pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AutoReadString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.String o = obj.AutoReadString(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs exactly two numeric arguments after self, 3 stack values in all. Both are truncated to
	/// int and passed in stack order, and the string array is pushed as a C# array object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadStrings(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.String[] o = obj.ReadStrings(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value is passed boxed and untouched, so a Lua number reaches DataBase.WriteByte as a
	/// double. Converting it and checking its range are left to that method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteByte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.WriteByte(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The only wrapper here that chooses an overload by argument count. Two stack values (self and
	/// buffer) call WriteBytes(byte[]), and three call WriteBytes(byte[], int) with the third value
	/// truncated to int. Any other count raises the invalid-arguments error, and a stray trailing
	/// nil counts as an argument.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteBytes(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
				System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
				obj.WriteBytes(arg0);
				return 0;
			}
			else if (count == 3)
			{
				Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
				System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				obj.WriteBytes(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Jalnetix.Net.DataBase.WriteBytes");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value is passed boxed, as with WriteByte, so what WriteInt accepts is decided by
	/// DataBase.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.WriteInt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unlike WriteInt, the value is converted here: luaL_checknumber raises on a non-number, and
	/// the cast to short drops any fraction, so 12.8 is written as 12.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int16 arg0 = (short)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteShort(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts the value exactly as WriteShort does before calling a separate DataBase method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteInt16(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int16 arg0 = (short)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteInt16(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes an untyped value like WriteInt; DataBase.ReWriteInt alone decides how it is used.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReWriteInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.ReWriteInt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Passes the untyped value straight to DataBase.ReWriteInt16.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReWriteInt16(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.ReWriteInt16(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// tolua_checkint64 accepts a Lua number or a tolua int64 value and raises otherwise. A value
	/// read with ReadInt64 can therefore be written back without passing through a double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteInt64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int64 arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			obj.WriteInt64(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same 64-bit conversion as WriteInt64, calling DataBase.WriteLong instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteLong(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Int64 arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			obj.WriteLong(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value is passed boxed and unconverted; DataBase.WriteFloat handles conversion.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteFloat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.WriteFloat(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value is passed boxed and unconverted; DataBase.WriteDouble handles conversion.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteDouble(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.WriteDouble(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value is passed boxed, so a Lua number arrives as a double for DataBase.WriteUInt to
	/// convert.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteUInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.WriteUInt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// WriteSting and WriteString are both registered, each taking two untyped values after self, 3
	/// stack values in all. Which DataBase method runs depends only on the name Lua uses.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteSting(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			System.Object arg1 = LuaInterface.ToLua.ToVarObject(L, 3);
			obj.WriteSting(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Both values are passed boxed in stack order to DataBase.WriteString.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			System.Object arg1 = LuaInterface.ToLua.ToVarObject(L, 3);
			obj.WriteString(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value is checked as a number and cast to ushort, which drops any fraction, so 300.7 is
	/// written as 300.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteUShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.UInt16 arg0 = (ushort)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteUShort(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// tolua_checkuint64 reads slot 2 as an unsigned 64-bit value, so a value from ReadULong can be
	/// written back at full precision.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteULong(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.UInt64 arg0 = LuaInterface.LuaDLL.tolua_checkuint64(L, 2);
			obj.WriteULong(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value is passed boxed; DataBase.Pad decides what it means and checks it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Pad(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.Pad(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value is passed boxed; DataBase.SkipTo decides what it means and checks it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SkipTo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)LuaInterface.ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.SkipTo(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Property getters read self with ToObject and a plain cast, with no type check. A wrong self
	/// therefore ends in a cast or null-reference exception. The object and the nil-index message
	/// go to toluaL_exception so a nil self can be reported as indexing a nil value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_header(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			Jalnetix.Net.Header ret = obj.header;
			// The Header object is pushed as userdata, so Lua can index its own registered
			// members.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index header on a nil value");
		}
	}

	/// <summary>
	/// ipos is pushed as a Lua integer. Reads and writes from Lua see the same field the Read and
	/// Write methods use through the object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ipos(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.Int32 ret = obj.ipos;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ipos on a nil value");
		}
	}

	/// <summary>
	/// The byte array is pushed through ToLua.Push, so Lua sees a C# array object and not a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bytes(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.Byte[] ret = obj.bytes;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index bytes on a nil value");
		}
	}

	/// <summary>
	/// The delegate field is pushed as a C# delegate value, and set_onUnPack below is the matching
	/// way to replace it from Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_onUnPack(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.Func<Jalnetix.Net.DataBase, int, int> ret = obj.onUnPack;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onUnPack on a nil value");
		}
	}

	/// <summary>
	/// data is read-only from Lua because it has no setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_data(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.Byte[] ret = obj.data;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index data on a nil value");
		}
	}

	/// <summary>
	/// len is a UInt16, so Lua always sees a value from 0 to 65535.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_len(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.UInt16 ret = obj.len;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index len on a nil value");
		}
	}

	/// <summary>
	/// index is pushed as a Lua integer and has no setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_index(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.Int32 ret = obj.index;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index index on a nil value");
		}
	}

	/// <summary>
	/// mainID is a UInt32 pushed as a Lua number, exact for every value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_mainID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.UInt32 ret = obj.mainID;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index mainID on a nil value");
		}
	}

	/// <summary>
	/// subID is a UInt32 pushed as a Lua number, exact for every value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_subID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.UInt32 ret = obj.subID;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index subID on a nil value");
		}
	}

	/// <summary>
	/// Setters read self with the unchecked ToObject, like the getters, but check the new value.
	/// CheckObject&lt;Header&gt; raises a Lua error if slot 2 is not a Header.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_header(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			Jalnetix.Net.Header arg0 = (Jalnetix.Net.Header)LuaInterface.ToLua.CheckObject<Jalnetix.Net.Header>(L, 2);
			obj.header = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index header on a nil value");
		}
	}

	/// <summary>
	/// The new position is truncated to int, so buf.ipos = 5.9 stores 5, and nothing here compares
	/// it with the buffer length.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ipos(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ipos = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ipos on a nil value");
		}
	}

	/// <summary>
	/// CheckByteBuffer lets a Lua string be assigned as raw bytes as well as a C# byte array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bytes(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			obj.bytes = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index bytes on a nil value");
		}
	}

	/// <summary>
	/// CheckDelegate turns the value in slot 2, for example a Lua function, into a
	/// Func&lt;DataBase, int, int&gt; that calls back into Lua, and raises a Lua error for an
	/// incompatible value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_onUnPack(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.Func<Jalnetix.Net.DataBase, int, int> arg0 = (System.Func<Jalnetix.Net.DataBase, int, int>)LuaInterface.ToLua.CheckDelegate<System.Func<Jalnetix.Net.DataBase, int, int>>(L, 2);
			obj.onUnPack = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onUnPack on a nil value");
		}
	}

	/// <summary>
	/// The number is checked and then cast to uint, which drops any fraction, so 7.9 stores 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_mainID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.UInt32 arg0 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.mainID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index mainID on a nil value");
		}
	}

	/// <summary>
	/// Converted the same way as mainID: luaL_checknumber followed by a cast to uint.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_subID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Jalnetix.Net.DataBase obj = (Jalnetix.Net.DataBase)o;
			System.UInt32 arg0 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.subID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index subID on a nil value");
		}
	}
}
