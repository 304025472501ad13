/*
 * Registers Jalnetix.Net.NetPacket with Lua: two constructor forms, Reset and getHeader as
 * methods, two numeric constants, and five read/write fields. The field callbacks convert by type.
 * They push header and socket as objects, bytes through the byte-array overload, and readLength
 * and bodyLenght as Lua integers, and each setter checks the incoming value before assigning it.
 * Methods check both argument count and type strictly, while field accessors take slot 1 unchecked
 * and rely on the cast to fail. Every callback returns its count of pushed values, and exceptions
 * become Lua errors.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using LuaInterface;

public class Jalnetix_Net_NetPacketWrap {
	public static void Register( LuaState L ) {
		L.BeginClass( typeof( Jalnetix.Net.NetPacket ), typeof( System.Object ) );		
		L.RegFunction("Reset", Reset);
		L.RegFunction("getHeader", getHeader);
		L.RegFunction("New", _CreateJalnetix_Net_NetPacket);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// HEAD_LEN and MAX_SEND_SIZE are literals fixed at registration, not read from NetPacket,
		// so changing what Lua sees means editing these two lines.
		L.RegConstant("HEAD_LEN", 20);
		L.RegConstant("MAX_SEND_SIZE", 2044);
		L.RegVar("header", get_header, set_header);
		L.RegVar("socket", get_socket, set_socket);
		L.RegVar("bytes", get_bytes, set_bytes);
		L.RegVar("readLength", get_readLength, set_readLength);
		L.RegVar("bodyLenght", get_bodyLenght, set_bodyLenght);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateJalnetix_Net_NetPacket(IntPtr L) {
		try {
			// The argument count chooses the constructor: zero calls the parameterless one, and
			// one must be a NetPacket, which is passed to the one-argument constructor. Two or
			// more arguments fall through to the throw.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0) {
				Jalnetix.Net.NetPacket o = new Jalnetix.Net.NetPacket();
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 1) {
				Jalnetix.Net.NetPacket arg0 = (Jalnetix.Net.NetPacket)ToLua.CheckObject<Jalnetix.Net.NetPacket>(L, 1);
				Jalnetix.Net.NetPacket o = new Jalnetix.Net.NetPacket(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			// luaL_throw raises a Lua error; the return statement only satisfies the int
			// signature.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Jalnetix.Net.NetPacket.New");
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Reset(IntPtr L) {
		try {
			// Exactly one argument is accepted: the packet itself, passed with colon syntax.
			ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)ToLua.CheckObject<Jalnetix.Net.NetPacket>(L, 1);
			obj.Reset();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getHeader(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)ToLua.CheckObject<Jalnetix.Net.NetPacket>(L, 1);
			// The result of getHeader is not pushed and the callback returns 0, so a Lua caller
			// receives no value from this call.
			obj.getHeader();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_header(IntPtr L) {
		object o = null;
		try {
			// ToObject skips the type check that methods get. A non-packet fails at the cast
			// below, and a nil fails at the cast or field read; both cases go to the catch with
			// the nil-index message.
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			Jalnetix.Net.Header ret = obj.header;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index header on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_socket(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			Socket ret = obj.socket;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index socket on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bytes(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			byte[] ret = obj.bytes;
			// The array goes through the byte[] overload of Push instead of PushObject, so its Lua
			// form depends on that overload.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bytes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_readLength(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			int ret = obj.readLength;
			// readLength is pushed as a Lua integer, not as a float like the Header fields.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index readLength on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bodyLenght(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			int ret = obj.bodyLenght;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bodyLenght on a nil value");
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_header(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			// CheckObject raises a Lua error if slot 2 holds another type, so a wrong type never
			// reaches the field.
			Jalnetix.Net.Header arg0 = (Jalnetix.Net.Header)ToLua.CheckObject<Jalnetix.Net.Header>(L, 2);
			obj.header = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index header on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_socket(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			// The same typed check applies to the socket, using the System.Net.Sockets type.
			Socket arg0 = (Socket)ToLua.CheckObject<Socket>(L, 2);
			obj.socket = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index socket on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bytes(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			// CheckByteBuffer turns slot 2 into a byte[], which then replaces the packet's bytes
			// field.
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.bytes = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bytes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_readLength(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			// The cast truncates toward zero, so 12.9 becomes 12. luaL_checknumber rejects values
			// that are not numbers. bodyLenght below is converted the same way.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.readLength = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index readLength on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bodyLenght(IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.NetPacket obj = (Jalnetix.Net.NetPacket)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.bodyLenght = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bodyLenght on a nil value");
		}
	}
}
