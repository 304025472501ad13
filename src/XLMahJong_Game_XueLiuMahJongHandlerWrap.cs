/*
 * Exposes XLMahJong.Game.XueLiuMahJongHandler to Lua through ToLua. Register installs a Lua class
 * whose names map to the static callbacks below. Each callback reads its arguments off the Lua
 * stack, calls the matching handler member and pushes any result back. Every instance callback
 * expects the handler in stack slot 1, so Lua calls them with colon syntax; New is called with a
 * dot and receives only a Transform. Numeric arguments arrive as Lua numbers and are narrowed by
 * casts to byte or int. Several callbacks pick a C# overload by argument count, and SetGroupValue
 * picks one by argument types.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state of its own; every member is static and is reached only through the delegates
/// handed to the LuaState in Register.
/// </summary>
public class XLMahJong_Game_XueLiuMahJongHandlerWrap
{
	/// <summary>
	/// Must run on a LuaState before any Lua code touches the handler type. Every RegFunction and
	/// RegVar call has to stay between BeginClass and EndClass to land on this class. Each Lua name
	/// on the left maps to the callback on the right, so renaming a C# callback means updating its
	/// registration line too.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(XLMahJong.Game.XueLiuMahJongHandler), typeof(System.Object));
		L.RegFunction("Reset", Reset);
		L.RegFunction("ResetDiference", ResetDiference);
		L.RegFunction("SetXueZhanQueType", SetXueZhanQueType);
		L.RegFunction("SetValues", SetValues);
		L.RegFunction("SetHandleCount", SetHandleCount);
		L.RegFunction("AddHandleValue", AddHandleValue);
		L.RegFunction("RemoveHandleValue", RemoveHandleValue);
		L.RegFunction("SortHandleValues", SortHandleValues);
		L.RegFunction("RefreshHandleCards", RefreshHandleCards);
		L.RegFunction("RefreshHandle", RefreshHandle);
		L.RegFunction("AddSafeList", AddSafeList);
		L.RegFunction("AddSafeValue", AddSafeValue);
		L.RegFunction("FirstPlay", FirstPlay);
		L.RegFunction("AddHuaPaiList", AddHuaPaiList);
		L.RegFunction("SetChi", SetChi);
		L.RegFunction("SetPeng", SetPeng);
		L.RegFunction("SetGang", SetGang);
		L.RegFunction("SetAnGang", SetAnGang);
		L.RegFunction("SetBuGang", SetBuGang);
		L.RegFunction("DisplayAnGang", DisplayAnGang);
		L.RegFunction("CheckOwnGangPais", CheckOwnGangPais);
		L.RegFunction("IniteBuHuaList", IniteBuHuaList);
		L.RegFunction("SetBuHua", SetBuHua);
		L.RegFunction("AddToHuaPais", AddToHuaPais);
		L.RegFunction("SetHuaPaiList", SetHuaPaiList);
		L.RegFunction("HuaPaiListSort", HuaPaiListSort);
		L.RegFunction("SetMJhuanFlag", SetMJhuanFlag);
		L.RegFunction("HideHuanFlag", HideHuanFlag);
		L.RegFunction("HuanPaiSetValue", HuanPaiSetValue);
		L.RegFunction("RevertHuanPai", RevertHuanPai);
		L.RegFunction("HuanPaiSelect", HuanPaiSelect);
		L.RegFunction("HuanPaiSelectNew", HuanPaiSelectNew);
		L.RegFunction("RemoveSelectedHuanPai", RemoveSelectedHuanPai);
		L.RegFunction("GetSelectHuanPai", GetSelectHuanPai);
		L.RegFunction("ClearSelectHuanPai", ClearSelectHuanPai);
		L.RegFunction("HideSelectHuanPai", HideSelectHuanPai);
		L.RegFunction("ShowSelectHuanPai", ShowSelectHuanPai);
		L.RegFunction("SetUserHuanDirection", SetUserHuanDirection);
		L.RegFunction("ShowOwnHPcompleta", ShowOwnHPcompleta);
		L.RegFunction("RefreshShowOwnHPcompleta", RefreshShowOwnHPcompleta);
		L.RegFunction("ResetOwnHuanPai", ResetOwnHuanPai);
		L.RegFunction("ReplayOwnHuanPai", ReplayOwnHuanPai);
		L.RegFunction("ResetPlayerHuanPaiPos", ResetPlayerHuanPaiPos);
		L.RegFunction("AnimationHuanPai", AnimationHuanPai);
		L.RegFunction("CompareHuanPaiValues", CompareHuanPaiValues);
		L.RegFunction("UserHasZhu", UserHasZhu);
		L.RegFunction("SetWaitTingPais", SetWaitTingPais);
		L.RegFunction("ResetWaitTingFlag", ResetWaitTingFlag);
		L.RegFunction("SubTingValuesOnHu", SubTingValuesOnHu);
		L.RegFunction("ClearTingPaiValues", ClearTingPaiValues);
		L.RegFunction("NewClearTingPaiValues", NewClearTingPaiValues);
		L.RegFunction("AddToTingPais", AddToTingPais);
		L.RegFunction("NewAddTingPais", NewAddTingPais);
		L.RegFunction("AddToWaitTingPais", AddToWaitTingPais);
		L.RegFunction("SetUserTingPaiBtn", SetUserTingPaiBtn);
		L.RegFunction("ClearWaitTingPais", ClearWaitTingPais);
		L.RegFunction("OnPressMJOrTingBtn", OnPressMJOrTingBtn);
		L.RegFunction("NewRefreshTingPais", NewRefreshTingPais);
		L.RegFunction("XuWanTingPais", XuWanTingPais);
		L.RegFunction("ClearTingPai", ClearTingPai);
		L.RegFunction("NewClearTingPai", NewClearTingPai);
		L.RegFunction("HideWaitTingObj", HideWaitTingObj);
		L.RegFunction("PressTingObj", PressTingObj);
		L.RegFunction("SetUersHuPaiValues", SetUersHuPaiValues);
		L.RegFunction("SetHandPaiState", SetHandPaiState);
		L.RegFunction("ResetHuPaiList", ResetHuPaiList);
		L.RegFunction("RemoveValueFromHand", RemoveValueFromHand);
		L.RegFunction("SetUersHuPaiScore", SetUersHuPaiScore);
		L.RegFunction("SetGroupValue", SetGroupValue);
		L.RegFunction("OutCard", OutCard);
		L.RegFunction("ReSetWaitFlag", ReSetWaitFlag);
		L.RegFunction("OutHuaCard", OutHuaCard);
		L.RegFunction("SetOutHua", SetOutHua);
		L.RegFunction("SetOutCard", SetOutCard);
		L.RegFunction("HideOutCard", HideOutCard);
		L.RegFunction("SetActiveUserHand", SetActiveUserHand);
		L.RegFunction("ReSetActiveUserHand", ReSetActiveUserHand);
		L.RegFunction("SetPool", SetPool);
		L.RegFunction("SetPoolLast", SetPoolLast);
		L.RegFunction("AddToPool", AddToPool);
		L.RegFunction("RemovePool", RemovePool);
		L.RegFunction("GetLastPoolPos", GetLastPoolPos);
		L.RegFunction("SetHandleEnable", SetHandleEnable);
		L.RegFunction("SetSafeEnable", SetSafeEnable);
		L.RegFunction("SetMode", SetMode);
		L.RegFunction("PlayPickAnimation", PlayPickAnimation);
		L.RegFunction("SetMingPaiByLuatable", SetMingPaiByLuatable);
		L.RegFunction("SetMingPaiValues", SetMingPaiValues);
		L.RegFunction("DisplayMingPai", DisplayMingPai);
		L.RegFunction("SetActiveMingPai", SetActiveMingPai);
		L.RegFunction("SetHuCard", SetHuCard);
		L.RegFunction("Zimo", Zimo);
		L.RegFunction("SelectInPool", SelectInPool);
		L.RegFunction("ResetPool", ResetPool);
		// The constructor is registered under the Lua name New. Lua calls it as
		// XueLiuMahJongHandler.New(transform) with a dot, because the callback accepts exactly one
		// stack value.
		L.RegFunction("New", _CreateXLMahJong_Game_XueLiuMahJongHandler);
		// Routes tostring(handler) in Lua to the object's C# ToString text.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// cardTotal is read and written through a static field, so Lua sees one value shared by
		// every handler instance, whichever instance or class table it is accessed through.
		L.RegVar("cardTotal", get_cardTotal, set_cardTotal);
		// count and GetHuaPaiList get no setter, so Lua can read them but assignments never reach
		// C#.
		L.RegVar("count", get_count, null);
		L.RegVar("GetHuaPaiList", get_GetHuaPaiList, null);
		L.EndClass();
	}

	/// <summary>
	/// Builds a handler around the Transform in slot 1 and pushes it to Lua. Only a stack of
	/// exactly one value is accepted. XueLiuMahJongHandler.New(t) gives a top of 1 and succeeds,
	/// while a colon call or an extra argument gives 2 and falls to the error branch.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateXLMahJong_Game_XueLiuMahJongHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// CheckObject requires slot 1 to hold a Transform; a number, string or other
				// object there becomes a Lua error rather than reaching the constructor.
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject(L, 1, typeof(UnityEngine.Transform));
				XLMahJong.Game.XueLiuMahJongHandler obj = new XLMahJong.Game.XueLiuMahJongHandler(arg0);
				ToLua.PushObject(L, obj);
				// The int returned by each callback is the number of values pushed for Lua; 1 here
				// means the new handler is the call's result.
				return 1;
			}
			else
			{
				// Raises a Lua error with this message for any stack size other than one.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: XLMahJong.Game.XueLiuMahJongHandler.New");
			}
		}
		catch (Exception e)
		{
			// Turns any C# exception from the checks or the constructor into a Lua error, so it
			// does not propagate back through the native Lua call.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua form handler:Reset(). CheckArgsCount(L, 1) allows only self, so handler:Reset(x) is
	/// rejected instead of silently ignoring x.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		try
		{
			// The count includes self: a colon call with no arguments leaves exactly one value on
			// the stack, and any other count is reported as a Lua error.
			ToLua.CheckArgsCount(L, 1);
			// Confirms slot 1 holds a XueLiuMahJongHandler; a dot call without self, or a call on
			// another object, fails here before any handler code runs.
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.Reset();
			// Returns 0 because nothing is pushed, so the Lua call evaluates to no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as Reset: self only, nothing returned. It forwards to ResetDiference under the
	/// same spelling the Lua side registers.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetDiference(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ResetDiference();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a number and then a boolean after self, three stack values in all.
	/// handler:SetXueZhanQueType(2, true) passes byte 2 and true.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetXueZhanQueType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			// luaL_checknumber yields a double, and the byte cast drops any fraction, so 2.9
			// becomes 2. Nothing here checks the 0 to 255 range, so callers must pass in-range
			// values.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			// luaL_checkboolean requires a real Lua boolean in slot 3; a number such as 1 in that
			// slot is reported as an error instead of being read as true.
			bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.SetXueZhanQueType(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sends the whole argument in slot 2 to the handler as one byte array, unlike
	/// RemoveHandleValue, which gathers separate numeric arguments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetValues(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.SetValues(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The count is cast to int, not byte, so values above 255 pass through unchanged, while a
	/// fraction is still dropped: 13.5 becomes 13.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHandleCount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetHandleCount(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua form handler:AddHandleValue(v), with v narrowed to a byte before the call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddHandleValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.AddHandleValue(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts any number of trailing numbers because it skips CheckArgsCount. lua_gettop counts
	/// self, so count - 1 is the number of values after it. handler:RemoveHandleValue(3, 17) gives
	/// a top of 3, and CheckParamsNumber reads slots 2 and 3 into a two-element byte array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveHandleValue(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckParamsNumber<byte>(L, 2, count - 1);
			obj.RemoveHandleValue(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One boolean after self, passed as the sort switch to SortHandleValues.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SortHandleValues(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SortHandleValues(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only. It differs from RefreshHandle below, which takes a byte and refreshes by that
	/// value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshHandleCards(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.RefreshHandleCards();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two stack values: self and a number narrowed to byte.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshHandle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.RefreshHandle(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is a number narrowed to byte, and slot 3 must hold a XueLiuMahJong object that is
	/// already exposed to Lua. A plain number or table in slot 3 is reported as an error by
	/// CheckObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddSafeList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			XLMahJong.Game.XueLiuMahJong arg1 = (XLMahJong.Game.XueLiuMahJong)ToLua.CheckObject(L, 3, typeof(XLMahJong.Game.XueLiuMahJong));
			obj.AddSafeList(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only, no arguments and no result. The Lua call handler:AddSafeValue() maps straight
	/// onto the C# call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddSafeValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.AddSafeValue();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One boolean after self, passed unchanged to FirstPlay.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FirstPlay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.FirstPlay(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same argument shape as AddSafeList: a byte, then a XueLiuMahJong object in slot 3, five
	/// checks away from any overload choice because only one signature exists.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddHuaPaiList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			XLMahJong.Game.XueLiuMahJong arg1 = (XLMahJong.Game.XueLiuMahJong)ToLua.CheckObject(L, 3, typeof(XLMahJong.Game.XueLiuMahJong));
			obj.AddHuaPaiList(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Five stack values: self, three bytes and an int, read from slots 2 to 5 in order and passed
	/// positionally. Swapping two numbers in Lua swaps them in C# without any error, because only
	/// their numeric type is checked.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetChi(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
			byte arg2 = (byte)LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			obj.SetChi(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self, a byte and an int. The second number keeps its full int range, unlike the first, which
	/// is narrowed to a byte.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPeng(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.SetPeng(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same argument shape as SetPeng: a byte followed by an int, three stack values with self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetGang(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.SetGang(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self; two stack values in all.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAnGang(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.SetAnGang(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self, with the same shape as SetAnGang.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBuGang(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.SetBuGang(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only. Anything it displays comes from state set earlier, for example through SetAnGang.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DisplayAnGang(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.DisplayAnGang();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one byte and pushes nothing back, so Lua sees only the handler's side effects of the
	/// check, never a result value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckOwnGangPais(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.CheckOwnGangPais(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; forwards to IniteBuHuaList under its registered spelling.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IniteBuHuaList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.IniteBuHuaList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four stack values: two byte buffers in slots 2 and 3 and a number narrowed to byte in slot
	/// 4.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBuHua(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			byte[] arg1 = ToLua.CheckByteBuffer(L, 3);
			byte arg2 = (byte)LuaDLL.luaL_checknumber(L, 4);
			obj.SetBuHua(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Dispatches purely on stack size, not on types. A top of 2 calls the one-byte overload, 3 the
	/// two-byte one and 4 the two-byte-plus-boolean one. For example, handler:AddToHuaPais(5, 1,
	/// true) has a top of 4.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddToHuaPais(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
				obj.AddToHuaPais(arg0);
				return 0;
			}
			else if (count == 3)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
				byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
				obj.AddToHuaPais(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
				byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
				// The count alone chose this branch, so a number in slot 4 is rejected here
				// instead of falling back to another overload.
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.AddToHuaPais(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Reached with no arguments after self or with more than three.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: XLMahJong.Game.XueLiuMahJongHandler.AddToHuaPais");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 must be a C# List of XueLiuMJValue, such as the one the GetHuaPaiList variable
	/// returns. A Lua table of values is not converted into that list by CheckObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHuaPaiList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue> arg0 = (System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>));
			obj.SetHuaPaiList(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Chooses among four overloads by stack size from 2 to 5. Each step appends one argument: a
	/// byte in slot 3, then booleans in slots 4 and 5. handler:HuaPaiListSort(list, 2, true) has a
	/// top of 4 and calls the three-argument overload.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HuaPaiListSort(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue> arg0 = (System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>));
				obj.HuaPaiListSort(arg0);
				return 0;
			}
			else if (count == 3)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue> arg0 = (System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>));
				byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
				obj.HuaPaiListSort(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue> arg0 = (System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>));
				byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.HuaPaiListSort(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue> arg0 = (System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>));
				byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				bool arg3 = LuaDLL.luaL_checkboolean(L, 5);
				obj.HuaPaiListSort(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				// Reached when nothing follows self, or when more than four values follow it.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: XLMahJong.Game.XueLiuMahJongHandler.HuaPaiListSort");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is read as a byte buffer and handed over whole.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetMJhuanFlag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.SetMJhuanFlag(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideHuanFlag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.HideHuanFlag();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte buffer after self, two stack values in all.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HuanPaiSetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.HuanPaiSetValue(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The overloads differ in type as well as in count, but dispatch is by count only. With a top
	/// of 2, slot 2 must be a byte buffer. With a top of 3, slot 2 must be a List of XueLiuMJValue
	/// and slot 3 the byte buffer. A buffer placed in slot 2 of a three-value call is rejected.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RevertHuanPai(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
				obj.RevertHuanPai(arg0);
				return 0;
			}
			else if (count == 3)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue> arg0 = (System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue>));
				byte[] arg1 = ToLua.CheckByteBuffer(L, 3);
				obj.RevertHuanPai(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: XLMahJong.Game.XueLiuMahJongHandler.RevertHuanPai");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Variadic like RemoveHandleValue. handler:HuanPaiSelect(4, 9, 12) gives a top of 4, so three
	/// values are read from slots 2 to 4 into one byte array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HuanPaiSelect(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckParamsNumber<byte>(L, 2, count - 1);
			obj.HuanPaiSelect(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unlike HuanPaiSelect, it takes the values as a single byte buffer plus a boolean, with
	/// exactly three stack values.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HuanPaiSelectNew(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.HuanPaiSelectNew(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; acts on whatever selection earlier HuanPaiSelect calls left in the handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveSelectedHuanPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.RemoveSelectedHuanPai();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the byte array returned by GetSelectHuanPai and returns 1, so the Lua call yields
	/// that one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSelectHuanPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] o = obj.GetSelectHuanPai();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// A top of 1 calls the no-argument overload and a top of 2 the one-byte overload;
	/// handler:ClearSelectHuanPai(3) passes byte 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearSelectHuanPai(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				obj.ClearSelectHuanPai();
				return 0;
			}
			else if (count == 2)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
				obj.ClearSelectHuanPai(arg0);
				return 0;
			}
			else
			{
				// Raised for two or more arguments after self.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: XLMahJong.Game.XueLiuMahJongHandler.ClearSelectHuanPai");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same count-based choice as ClearSelectHuanPai: self alone, or self plus one byte.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideSelectHuanPai(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				obj.HideSelectHuanPai();
				return 0;
			}
			else if (count == 2)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
				obj.HideSelectHuanPai(arg0);
				return 0;
			}
			else
			{
				// Raised when more than one value follows self.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: XLMahJong.Game.XueLiuMahJongHandler.HideSelectHuanPai");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; unlike HideSelectHuanPai, it has no one-byte overload.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowSelectHuanPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ShowSelectHuanPai();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self, narrowed from the Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUserHuanDirection(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.SetUserHuanDirection(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowOwnHPcompleta(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ShowOwnHPcompleta();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one byte buffer, unlike ShowOwnHPcompleta, which takes none.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshShowOwnHPcompleta(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.RefreshShowOwnHPcompleta(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetOwnHuanPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ResetOwnHuanPai();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte buffer after self, passed as a whole array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReplayOwnHuanPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.ReplayOwnHuanPai(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self, two stack values in all.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetPlayerHuanPaiPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.ResetPlayerHuanPaiPos(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two bytes after self, taken from slots 2 and 3 in that order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AnimationHuanPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
			obj.AnimationHuanPai(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two bytes in, one boolean out. lua_pushboolean pushes the comparison result, and returning 1
	/// makes it the Lua call's value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CompareHuanPaiValues(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
			bool o = obj.CompareHuanPaiValues(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; pushes the boolean from UserHasZhu as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UserHasZhu(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			bool o = obj.UserHasZhu();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self; nothing returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetWaitTingPais(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.SetWaitTingPais(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetWaitTingFlag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ResetWaitTingFlag();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self, narrowed from the Lua number before the call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SubTingValuesOnHu(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.SubTingValuesOnHu(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only. ClearTingPaiValues and NewClearTingPaiValues are separate C# methods, and each
	/// has its own Lua name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearTingPaiValues(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ClearTingPaiValues();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; bound to NewClearTingPaiValues rather than to ClearTingPaiValues.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewClearTingPaiValues(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.NewClearTingPaiValues();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Five stack values: self plus four bytes read from slots 2 to 5 in order.
	/// handler:AddToTingPais(1, 2, 3, 4) passes 1, 2, 3 and 4 positionally.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddToTingPais(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
			byte arg2 = (byte)LuaDLL.luaL_checknumber(L, 4);
			byte arg3 = (byte)LuaDLL.luaL_checknumber(L, 5);
			obj.AddToTingPais(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two bytes after self, against the four that AddToTingPais takes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewAddTingPais(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
			obj.NewAddTingPais(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddToWaitTingPais(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.AddToWaitTingPais(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one byte and pushes the boolean the handler returns, so Lua receives one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUserTingPaiBtn(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.SetUserTingPaiBtn(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearWaitTingPais(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ClearWaitTingPais();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// A byte in slot 2 and a real boolean in slot 3; three stack values in all.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPressMJOrTingBtn(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.OnPressMJOrTingBtn(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; nothing is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewRefreshTingPais(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.NewRefreshTingPais();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte buffer after self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int XuWanTingPais(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.XuWanTingPais(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; bound to ClearTingPai, which is separate from NewClearTingPai.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearTingPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ClearTingPai();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; nothing is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewClearTingPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.NewClearTingPai();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideWaitTingObj(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.HideWaitTingObj();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One boolean after self, checked as a real Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PressTingObj(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.PressTingObj(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four stack values in the mixed order byte, boolean, byte. handler:SetUersHuPaiValues(7,
	/// false, 2) passes 7, false and 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUersHuPaiValues(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
			byte arg2 = (byte)LuaDLL.luaL_checknumber(L, 4);
			obj.SetUersHuPaiValues(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two booleans after self, each checked as a real Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHandPaiState(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.SetHandPaiState(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetHuPaiList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ResetHuPaiList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self, two stack values in all.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveValueFromHand(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.RemoveValueFromHand(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The score is cast to int, so a negative score keeps its sign. A fraction is cut toward zero:
	/// -2.5 becomes -2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUersHuPaiScore(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetUersHuPaiScore(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Picks one of three C# overloads by testing argument types in a fixed order, with no fixed
	/// argument count. Trailing numbers are gathered into a byte array whose length is count minus
	/// the number of leading slots. The first matching branch wins, so the order of the three tests
	/// decides which overload runs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetGroupValue(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Matches a GroupDirection in slot 2 and a group array in slot 3.
			// handler:SetGroupValue(dir, groups, 1, 2, 3) has a top of 6, so 6 - 3 = 3 bytes are
			// read from slot 4.
			if (TypeChecker.CheckTypes<XLMahJong.Game.XueLiuMahJongHandler, XLMahJong.Game.GroupDirection, XLMahJong.Game.XueLiuMahJongGroup[]>(L, 1) && TypeChecker.CheckParamsType<byte>(L, 4, count - 3))
			{
				// TypeChecker has already confirmed the types, so ToObject converts without a
				// second check.
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.ToObject(L, 1);
				XLMahJong.Game.GroupDirection arg0 = (XLMahJong.Game.GroupDirection)ToLua.ToObject(L, 2);
				XLMahJong.Game.XueLiuMahJongGroup[] arg1 = ToLua.ToObjectArray<XLMahJong.Game.XueLiuMahJongGroup>(L, 3);
				byte[] arg2 = ToLua.ToParamsNumber<byte>(L, 4, count - 3);
				obj.SetGroupValue(arg0, arg1, arg2);
				return 0;
			}
			else if (TypeChecker.CheckTypes<XLMahJong.Game.XueLiuMahJongHandler, int, XLMahJong.Game.XueLiuMahJongGroup[]>(L, 1) && TypeChecker.CheckParamsType<byte>(L, 4, count - 3))
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.ToObject(L, 1);
				// lua_tonumber is used because the type check above already confirmed a number;
				// the int cast drops any fraction.
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				XLMahJong.Game.XueLiuMahJongGroup[] arg1 = ToLua.ToObjectArray<XLMahJong.Game.XueLiuMahJongGroup>(L, 3);
				byte[] arg2 = ToLua.ToParamsNumber<byte>(L, 4, count - 3);
				obj.SetGroupValue(arg0, arg1, arg2);
				return 0;
			}
			else if (TypeChecker.CheckTypes<XLMahJong.Game.XueLiuMahJongHandler, XLMahJong.Game.XueLiuMahJongGroup[]>(L, 1) && TypeChecker.CheckParamsType<byte>(L, 3, count - 2))
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.ToObject(L, 1);
				XLMahJong.Game.XueLiuMahJongGroup[] arg0 = ToLua.ToObjectArray<XLMahJong.Game.XueLiuMahJongGroup>(L, 2);
				byte[] arg1 = ToLua.ToParamsNumber<byte>(L, 3, count - 2);
				obj.SetGroupValue(arg0, arg1);
				return 0;
			}
			else
			{
				// Raised when no type pattern matches, for example when the group array is missing
				// or a trailing value is not a number.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: XLMahJong.Game.XueLiuMahJongHandler.SetGroupValue");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OutCard(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.OutCard(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; the name differs from ResetWaitTingFlag, and each is bound to its own C# method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReSetWaitFlag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ReSetWaitFlag();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self, two stack values in all.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OutHuaCard(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.OutHuaCard(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Count-based like AddToHuaPais, but it always starts with a byte buffer in slot 2. A byte may
	/// follow in slot 3, and then a boolean in slot 4. handler:SetOutHua(buf, 1) has a top of 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetOutHua(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
				obj.SetOutHua(arg0);
				return 0;
			}
			else if (count == 3)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
				byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
				obj.SetOutHua(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
				byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
				byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SetOutHua(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Raised when nothing follows self or when more than three values do.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: XLMahJong.Game.XueLiuMahJongHandler.SetOutHua");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetOutCard(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.SetOutCard(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the byte that HideOutCard returns as a Lua number; returning 1 makes that number the
	/// call's value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideOutCard(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte o = obj.HideOutCard();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two bytes after self, read from slots 2 and 3 in that order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetActiveUserHand(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			byte arg1 = (byte)LuaDLL.luaL_checknumber(L, 3);
			obj.SetActiveUserHand(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte buffer after self, unlike SetActiveUserHand's two separate bytes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReSetActiveUserHand(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.ReSetActiveUserHand(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is read as a byte buffer and handed over as one array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPool(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.SetPool(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPoolLast(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.SetPoolLast(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddToPool(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.AddToPool(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemovePool(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.RemovePool();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the Vector3 returned by GetLastPoolPos as the one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetLastPoolPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			UnityEngine.Vector3 o = obj.GetLastPoolPos();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One boolean after self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHandleEnable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetHandleEnable(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One boolean after self, same shape as SetHandleEnable.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSafeEnable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetSafeEnable(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The mode is cast to int, so values above 255 are kept, unlike the byte-narrowed arguments
	/// elsewhere.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetMode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetMode(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayPickAnimation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.PlayPickAnimation();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unlike SetHuaPaiList, a plain Lua table is accepted here: CheckLuaTable hands it to C# as a
	/// LuaTable, and it rejects a non-table in slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetMingPaiByLuatable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			LuaTable arg0 = ToLua.CheckLuaTable(L, 2);
			obj.SetMingPaiByLuatable(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte buffer after self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetMingPaiValues(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			obj.SetMingPaiValues(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; nothing is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DisplayMingPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.DisplayMingPai();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only; nothing is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetActiveMingPai(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.SetActiveMingPai();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one byte and pushes the Vector3 that SetHuCard returns, one result for Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHuCard(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Vector3 o = obj.SetHuCard(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as SetHuCard: one byte in, one Vector3 pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Zimo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Vector3 o = obj.Zimo(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One byte after self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SelectInPool(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.SelectInPool(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Self only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetPool(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler obj = (XLMahJong.Game.XueLiuMahJongHandler)ToLua.CheckObject(L, 1, typeof(XLMahJong.Game.XueLiuMahJongHandler));
			obj.ResetPool();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads the static cardTotal field and never looks at the stack. It gives the same value
	/// whether Lua reads it through the class table or through an instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cardTotal(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushinteger(L, XLMahJong.Game.XueLiuMahJongHandler.cardTotal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unlike the method callbacks, the getter uses ToObject without a type check. A nil in slot 1
	/// makes the count read throw, and another type makes the cast throw. The catch reports both
	/// with the nil-index message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_count(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler o = (XLMahJong.Game.XueLiuMahJongHandler)obj;
			int ret = o.count;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Passing obj lets toluaL_exception shape the error from the object that was actually
			// found in slot 1.
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index count on a nil value");
		}
	}

	/// <summary>
	/// Pushes the list returned by the GetHuaPaiList property. That value can be passed back into
	/// SetHuaPaiList, HuaPaiListSort or the list overload of RevertHuanPai, which all expect this
	/// list type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GetHuaPaiList(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			XLMahJong.Game.XueLiuMahJongHandler o = (XLMahJong.Game.XueLiuMahJongHandler)obj;
			System.Collections.Generic.List<XLMahJong.Game.XueLiuMJValue> ret = o.GetHuaPaiList;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Same failure handling as get_count: a nil or wrong object in slot 1 is reported with
			// this message.
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index GetHuaPaiList on a nil value");
		}
	}

	/// <summary>
	/// A Lua assignment calls this with the class table or instance in slot 1 and the new value in
	/// slot 2. Only slot 2 is read. XueLiuMahJongHandler.cardTotal = 10.7 stores 10 in the static
	/// field for every handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_cardTotal(IntPtr L)
	{
		try
		{
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			XLMahJong.Game.XueLiuMahJongHandler.cardTotal = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
