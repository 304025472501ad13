/*
 * Exposes a client socket class to Lua through the ToLua binding layer. Register declares on the
 * Lua state the class's methods, a zero-argument constructor, string conversion, field accessors,
 * the disconnect event and a delegate factory. Each static callback reads its arguments from the
 * Lua stack and checks their count and type. It then calls the C# member, pushes any result and
 * returns how many values it pushed. Every callback catches exceptions and turns them into Lua
 * errors through toluaL_exception, so C# exceptions do not unwind through native Lua frames.
 */
using System;
using LuaInterface;

public class Jalnetix_Net_ClientSocketWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered up to EndClass attaches to this class table, so new RegFunction or
		// RegVar calls must stay between BeginClass and EndClass.
		L.BeginClass(typeof(Jalnetix.Net.ClientSocket), typeof(object), null);
		L.RegFunction("GetIPv6", GetIPv6);
		L.RegFunction("Connect", Connect);
		L.RegFunction("CloseConnect", CloseConnect);
		L.RegFunction("SendPro", SendPro);
		L.RegFunction("New", _CreateJalnetix_Net_ClientSocket);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("socket", get_socket, set_socket);
		L.RegVar("m_iCheckCode", get_m_iCheckCode, set_m_iCheckCode);
		L.RegVar("netManager", get_netManager, set_netManager);
		L.RegVar("connectStatus", get_connectStatus, set_connectStatus);
		// The event is registered as a variable: its getter hands Lua a placeholder object, and
		// its setter applies the += or -= that Lua performed on it.
		L.RegVar("DisconnnectEvent", get_DisconnnectEvent, set_DisconnnectEvent);
		L.RegFunction("delegateHandler", Jalnetix_Net_ClientSocket_delegateHandler);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateJalnetix_Net_ClientSocket(IntPtr L)
	{
		try
		{
			// Only a call with no arguments constructs an instance; any other count raises a Lua
			// error naming New.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Jalnetix.Net.ClientSocket obj = new Jalnetix.Net.ClientSocket();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Jalnetix.Net.ClientSocket.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIPv6(IntPtr L)
	{
		try
		{
			// GetIPv6 is static, so there is no instance slot and both strings sit at stack
			// positions 1 and 2.
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			string o = Jalnetix.Net.ClientSocket.GetIPv6(arg0, arg1);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Connect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// Lua method-call syntax puts the instance in slot 1, so the real arguments start at
			// slot 2.
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)ToLua.CheckObject<Jalnetix.Net.ClientSocket>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			// luaL_checknumber yields a double, and the cast truncates toward zero, so 8080.9
			// becomes 8080.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.Connect(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseConnect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)ToLua.CheckObject<Jalnetix.Net.ClientSocket>(L, 1);
			obj.CloseConnect();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendPro(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)ToLua.CheckObject<Jalnetix.Net.ClientSocket>(L, 1);
			// Both the instance and the payload are type-checked before SendPro runs; a wrong type
			// raises a Lua error instead of a failed cast.
			Jalnetix.Net.DataBase arg0 = (Jalnetix.Net.DataBase)ToLua.CheckObject<Jalnetix.Net.DataBase>(L, 2);
			obj.SendPro(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_socket(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does no type check, so a nil self casts to null and reading the field
			// throws; the catch passes o so the error reads as indexing a nil value.
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)o;
			System.Net.Sockets.Socket ret = obj.socket;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index socket on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_iCheckCode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)o;
			int ret = obj.m_iCheckCode;
			// The int is pushed as a Lua integer rather than a float.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_iCheckCode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_netManager(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)o;
			Jalnetix.Net.NetManager ret = obj.netManager;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index netManager on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_connectStatus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)o;
			bool ret = obj.connectStatus;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index connectStatus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisconnnectEvent(IntPtr L)
	{
		// The getter ignores the instance and returns a fresh EventObject tagged only with the
		// delegate type, so Lua cannot read the current subscribers through it.
		ToLua.Push(L, new EventObject(typeof(Jalnetix.Net.ClientSocket.delegateHandler)));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_socket(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)o;
			// The new value must be a Socket userdata; any other type raises a Lua error before
			// the field changes.
			System.Net.Sockets.Socket arg0 = (System.Net.Sockets.Socket)ToLua.CheckObject<System.Net.Sockets.Socket>(L, 2);
			obj.socket = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index socket on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_iCheckCode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_iCheckCode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_iCheckCode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_netManager(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)o;
			Jalnetix.Net.NetManager arg0 = (Jalnetix.Net.NetManager)ToLua.CheckObject<Jalnetix.Net.NetManager>(L, 2);
			obj.netManager = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index netManager on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_connectStatus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)o;
			// A boolean is required; a number or nil raises an error rather than being coerced.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.connectStatus = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index connectStatus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisconnnectEvent(IntPtr L)
	{
		try
		{
			// Unlike the field setters, self is type-checked here, so a wrong receiver fails with
			// a type error.
			Jalnetix.Net.ClientSocket obj = (Jalnetix.Net.ClientSocket)ToLua.CheckObject(L, 1, typeof(Jalnetix.Net.ClientSocket));
			LuaInterface.EventObject op = null;

			// Only an EventObject userdata, as produced by += or -= on the Lua side, is accepted;
			// a plain function or nil is rejected with the message below.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (LuaInterface.EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'Jalnetix.Net.ClientSocket.DisconnnectEvent' can only appear on the left hand side of += or -= when used outside of the type 'Jalnetix.Net.ClientSocket'");
			}

			// An operation that is neither Add nor Sub changes nothing and still returns 0.
			if (op.op == EventOp.Add)
			{
				// The wrapped function is cast to the handler delegate type; a delegate of another
				// type throws InvalidCastException, which the catch reports.
				Jalnetix.Net.ClientSocket.delegateHandler ev = (Jalnetix.Net.ClientSocket.delegateHandler)op.func;
				obj.DisconnnectEvent += ev;
			}
			else if (op.op == EventOp.Sub)
			{
				Jalnetix.Net.ClientSocket.delegateHandler ev = (Jalnetix.Net.ClientSocket.delegateHandler)op.func;
				obj.DisconnnectEvent -= ev;
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Jalnetix_Net_ClientSocket_delegateHandler(IntPtr L)
	{
		try
		{
			// With one argument the delegate calls the Lua function directly. A second argument
			// must be a table, which is bound as self so a Lua method can serve as the handler.
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				var obj = DelegateTraits<Jalnetix.Net.ClientSocket.delegateHandler>.Create(func);
				ToLua.Push(L, obj);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				var obj = DelegateTraits<Jalnetix.Net.ClientSocket.delegateHandler>.Create(func, self);
				ToLua.Push(L, obj);
			}

			// Either branch pushes exactly one delegate.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
