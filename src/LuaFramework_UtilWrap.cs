/// <summary>
/// Exposes the static members of LuaFramework.Util to Lua scripts through the tolua binding layer.
/// Register opens a Lua class table for the type, binds each Lua-visible name to one of the private
/// static callbacks below, and adds read-only properties before closing the table. When a script
/// calls one of these names, the callback reads its arguments from the Lua stack by position and
/// converts them to C# values. It then forwards them to the matching Util member, pushes any result
/// back, and returns how many values it pushed. A C# exception thrown inside any callback is caught
/// and turned into a Lua error rather than unwinding through native code.
/// </summary>
public class LuaFramework_UtilWrap {
    /// <summary>
    /// Builds the Lua-side table for Util on the given state. Every RegFunction and RegVar call
    /// must sit between BeginClass and EndClass, because those two calls open and close the class
    /// table that the names are added to; a registration placed outside that bracket would not land
    /// on this class.
    /// </summary>
    public static void Register(LuaInterface.LuaState L) {
        // Declares Util with object as its base type for the binding, so the Lua class carries no
        // C# parent other than object.
        L.BeginClass(typeof(LuaFramework.Util), typeof(object), null);
        // Each string is the exact key scripts use, and it maps to the callback of the same name
        // below. Renaming a string changes what Lua code must call, while renaming a callback only
        // requires updating its line here.
        L.RegFunction("Int", new LuaInterface.LuaCSFunction(Int));
        L.RegFunction("Float", new LuaInterface.LuaCSFunction(Float));
        L.RegFunction("Long", new LuaInterface.LuaCSFunction(Long));
        L.RegFunction("UInt", new LuaInterface.LuaCSFunction(UInt));
        // UInt and Uint32 are registered as two separate Lua names, each bound to its own Util
        // member through its own callback.
        L.RegFunction("Uint32", new LuaInterface.LuaCSFunction(Uint32));
        L.RegFunction("IntRandom", new LuaInterface.LuaCSFunction(IntRandom));
        L.RegFunction("Random", new LuaInterface.LuaCSFunction(Random));
        L.RegFunction("GetBytes", new LuaInterface.LuaCSFunction(GetBytes));
        L.RegFunction("GetTime", new LuaInterface.LuaCSFunction(GetTime));
        L.RegFunction("GetCurrentTime", new LuaInterface.LuaCSFunction(GetCurrentTime));
        L.RegFunction("GetTimeSpan", new LuaInterface.LuaCSFunction(GetTimeSpan));
        L.RegFunction("Uid", new LuaInterface.LuaCSFunction(Uid));
        L.RegFunction("BitOperation", new LuaInterface.LuaCSFunction(BitOperation));
        L.RegFunction("OrOperation", new LuaInterface.LuaCSFunction(OrOperation));
        L.RegFunction("Child", new LuaInterface.LuaCSFunction(Child));
        L.RegFunction("Peer", new LuaInterface.LuaCSFunction(Peer));
        L.RegFunction("IsNumeric", new LuaInterface.LuaCSFunction(IsNumeric));
        L.RegFunction("HashToMD5Hex", new LuaInterface.LuaCSFunction(HashToMD5Hex));
        // Lua keys are case-sensitive, so lowercase names such as md5, md5file and getTexture2D
        // must be called from Lua with exactly this casing.
        L.RegFunction("md5", new LuaInterface.LuaCSFunction(md5));
        L.RegFunction("md5file", new LuaInterface.LuaCSFunction(md5file));
        L.RegFunction("ClearChild", new LuaInterface.LuaCSFunction(ClearChild));
        L.RegFunction("GetColor", new LuaInterface.LuaCSFunction(GetColor));
        L.RegFunction("SetColor", new LuaInterface.LuaCSFunction(SetColor));
        L.RegFunction("ClearMemory", new LuaInterface.LuaCSFunction(ClearMemory));
        L.RegFunction("SetCollider", new LuaInterface.LuaCSFunction(SetCollider));
        L.RegFunction("IsNumber", new LuaInterface.LuaCSFunction(IsNumber));
        L.RegFunction("GetFileText", new LuaInterface.LuaCSFunction(GetFileText));
        L.RegFunction("AppContentPath", new LuaInterface.LuaCSFunction(AppContentPath));
        L.RegFunction("AddClick", new LuaInterface.LuaCSFunction(AddClick));
        L.RegFunction("AddCallback", new LuaInterface.LuaCSFunction(AddCallback));
        L.RegFunction("AddPress", new LuaInterface.LuaCSFunction(AddPress));
        L.RegFunction("AddOnDragStart", new LuaInterface.LuaCSFunction(AddOnDragStart));
        L.RegFunction("AddOnDrag", new LuaInterface.LuaCSFunction(AddOnDrag));
        L.RegFunction("AddOnDragEnd", new LuaInterface.LuaCSFunction(AddOnDragEnd));
        L.RegFunction("ToBSC", new LuaInterface.LuaCSFunction(ToBSC));
        L.RegFunction("Log", new LuaInterface.LuaCSFunction(Log));
        L.RegFunction("LogWarning", new LuaInterface.LuaCSFunction(LogWarning));
        L.RegFunction("LogError", new LuaInterface.LuaCSFunction(LogError));
        L.RegFunction("LoadAllAsset", new LuaInterface.LuaCSFunction(LoadAllAsset));
        L.RegFunction("AddComponent", new LuaInterface.LuaCSFunction(AddComponent));
        L.RegFunction("LoadPrefab", new LuaInterface.LuaCSFunction(LoadPrefab));
        L.RegFunction("CallMethod", new LuaInterface.LuaCSFunction(CallMethod));
        L.RegFunction("ConvertToMD5", new LuaInterface.LuaCSFunction(ConvertToMD5));
        L.RegFunction("GetRndToken", new LuaInterface.LuaCSFunction(GetRndToken));
        L.RegFunction("GetDeviceCode", new LuaInterface.LuaCSFunction(GetDeviceCode));
        L.RegFunction("GetHardId", new LuaInterface.LuaCSFunction(GetHardId));
        L.RegFunction("IsMatch", new LuaInterface.LuaCSFunction(IsMatch));
        L.RegFunction("ToCharArray", new LuaInterface.LuaCSFunction(ToCharArray));
        L.RegFunction("ToByteArray", new LuaInterface.LuaCSFunction(ToByteArray));
        L.RegFunction("FormatPhoneNum", new LuaInterface.LuaCSFunction(FormatPhoneNum));
        L.RegFunction("MoneyFormat", new LuaInterface.LuaCSFunction(MoneyFormat));
        L.RegFunction("Split", new LuaInterface.LuaCSFunction(Split));
        L.RegFunction("NumberToUpper", new LuaInterface.LuaCSFunction(NumberToUpper));
        L.RegFunction("GenerateRandomNum", new LuaInterface.LuaCSFunction(GenerateRandomNum));
        L.RegFunction("GenerateRandomStr", new LuaInterface.LuaCSFunction(GenerateRandomStr));
        // The Lua key uses the same spelling as the Util member, and scripts must call it under
        // exactly this name.
        L.RegFunction("DontDestory", new LuaInterface.LuaCSFunction(DontDestory));
        L.RegFunction("ToLuaArray", new LuaInterface.LuaCSFunction(ToLuaArray));
        L.RegFunction("LuaTableToVector2s", new LuaInterface.LuaCSFunction(LuaTableToVector2s));
        L.RegFunction("LuaTableToVector3s", new LuaInterface.LuaCSFunction(LuaTableToVector3s));
        L.RegFunction("NewDataBase", new LuaInterface.LuaCSFunction(NewDataBase));
        L.RegFunction("SaveImage", new LuaInterface.LuaCSFunction(SaveImage));
        L.RegFunction("getTexture2D", new LuaInterface.LuaCSFunction(getTexture2D));
        L.RegFunction("UpdateVerifyCode", new LuaInterface.LuaCSFunction(UpdateVerifyCode));
        L.RegFunction("LoadVerifyCode", new LuaInterface.LuaCSFunction(LoadVerifyCode));
        // New is the Lua-side constructor, and __tostring makes Lua's tostring on a Util instance
        // go through the shared ToLua.op_ToString handler.
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateLuaFramework_Util));
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        // Passing null as the setter registers a getter only, so these six properties can be read
        // from Lua, but no C# setter is bound for assignment.
        L.RegVar("DataPath", new LuaInterface.LuaCSFunction(get_DataPath), null);
        L.RegVar("ResPath", new LuaInterface.LuaCSFunction(get_ResPath), null);
        L.RegVar("NetAvailable", new LuaInterface.LuaCSFunction(get_NetAvailable), null);
        L.RegVar("IsWifi", new LuaInterface.LuaCSFunction(get_IsWifi), null);
        L.RegVar("isApplePlatform", new LuaInterface.LuaCSFunction(get_isApplePlatform), null);
        L.RegVar("isAndroidPlatform", new LuaInterface.LuaCSFunction(get_isAndroidPlatform), null);
        L.EndClass();
    }
    /// <summary>
    /// Marks the static method as a native callback so that ahead-of-time compiled players can hand
    /// it to the Lua runtime as a function pointer; every callback in this class carries the same
    /// attribute for that reason.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateLuaFramework_Util(System.IntPtr L) {
        try {
            // lua_gettop gives the number of arguments the script passed, because on entry the
            // stack holds only this call's arguments.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            if (count == 0) {
                LuaFramework.Util obj = new LuaFramework.Util();
                // PushObject wraps the new managed instance as a Lua userdata, and returning 1
                // tells Lua that exactly one value was left on the stack as the result.
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            } else {
                // Any other argument count raises a Lua error carrying this message; for example,
                // Util.New(5) lands here instead of building an instance.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.Util.New");
            }
        } catch (System.Exception e) {
            // toluaL_exception converts the managed exception into a Lua error, so a failure in
            // the constructor reaches the script as an ordinary Lua error.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Int(System.IntPtr L) {
        try {
            // CheckArgsCount raises a Lua error unless exactly one argument was passed, so
            // Util.Int() or Util.Int(1, 2) never reach the conversion.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // ToVarObject accepts any Lua value, such as a number, string, boolean or userdata,
            // and boxes it as object, so the conversion rules are left entirely to Util.Int.
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            int o = LuaFramework.Util.Int(arg0);
            // The int result is pushed as a Lua integer and returned as the single result.
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Float(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // The argument stays untyped here as well; Util.Float decides how to interpret it.
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            float o = LuaFramework.Util.Float(arg0);
            // The float result is widened to a Lua number (double); widening is exact, so no
            // further precision is lost on the way back.
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Long(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            long o = LuaFramework.Util.Long(arg0);
            // tolua_pushint64 keeps all 64 bits of the long, which a plain Lua double could not do
            // for magnitudes above 2^53.
            LuaInterface.LuaDLL.tolua_pushint64(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int UInt(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            uint o = LuaFramework.Util.UInt(arg0);
            // A Lua double represents every uint exactly, since uint tops out at 4294967295, so
            // lua_pushnumber loses nothing for this result.
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Uint32(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            uint o = LuaFramework.Util.Uint32(arg0);
            // Same exact-double push as UInt; the two callbacks differ only in which Util member
            // they forward to.
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int IntRandom(System.IntPtr L) {
        try {
            // Both bounds are required; passing one or three arguments raises a Lua error before
            // IntRandom runs.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // luaL_checknumber returns a double and the cast truncates toward zero, so 2.9 becomes
            // 2 and -2.9 becomes -2; a value outside the int range gives an unspecified result
            // under C#'s unchecked conversion.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int o = LuaFramework.Util.IntRandom(arg0, arg1);
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Random(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // The double is narrowed to float, which keeps only about seven significant digits;
            // for example, 123456789 arrives as 123456792.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // The float result goes back through the same widening lua_pushnumber path used by
            // Float.
            float o = LuaFramework.Util.Random(arg0, arg1);
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetBytes(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // CheckLuaTable raises a Lua error if the argument is not a table, and otherwise hands
            // Util a LuaTable reference to the script's table.
            LuaInterface.LuaTable arg0 = LuaInterface.ToLua.CheckLuaTable(L, 1);
            byte[] o = LuaFramework.Util.GetBytes(arg0);
            // The generic Push overload for byte[] returns the converted bytes as a single Lua
            // value.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetTime(System.IntPtr L) {
        try {
            // With a required count of zero, passing any argument to GetTime raises a Lua error.
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            long o = LuaFramework.Util.GetTime();
            // Returned through the 64-bit push for the same reason as Long, so large long values
            // reach Lua without rounding.
            LuaInterface.LuaDLL.tolua_pushint64(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetCurrentTime(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            // The string result is returned as the single Lua result.
            string o = LuaFramework.Util.GetCurrentTime();
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetTimeSpan(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // CheckString reads argument 1 as a string and raises a Lua error for value types it
            // cannot accept as one.
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            string o = LuaFramework.Util.GetTimeSpan(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Uid(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // Uid takes one string argument and returns Util's string result unchanged.
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            string o = LuaFramework.Util.Uid(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int BitOperation(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // Both operands are truncated to int before Util sees them; for example,
            // BitOperation(5.9, 3) passes 5 and 3.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int o = LuaFramework.Util.BitOperation(arg0, arg1);
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int OrOperation(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // Same truncating conversion as BitOperation; OrOperation(6.5, 1.2) passes 6 and 1.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int o = LuaFramework.Util.OrOperation(arg0, arg1);
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Child(System.IntPtr L) {
        try {
            // The argument count is read first because both overloads take two arguments and any
            // other count must fall through to the error branch.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // CheckTypes<Transform, string>(L, 1) tests stack positions 1 and 2 without raising;
            // the Transform overload is tried first, and the GameObject test runs only if this one
            // fails.
            if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, string>(L, 1)) {
                // ToObject is used instead of a checking read because CheckTypes has already
                // confirmed the type, and the explicit cast turns the boxed value back into a
                // Transform.
                UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
                string arg1 = LuaInterface.ToLua.ToString(L, 2);
                UnityEngine.GameObject o = LuaFramework.Util.Child(arg0, arg1);
                // GameObject is a sealed Unity type, so PushSealed can push it under its exact
                // type without looking up a derived class.
                LuaInterface.ToLua.PushSealed(L, o);
                return 1;
            } else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, string>(L, 1)) {
                UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
                string arg1 = LuaInterface.ToLua.ToString(L, 2);
                UnityEngine.GameObject o = LuaFramework.Util.Child(arg0, arg1);
                LuaInterface.ToLua.PushSealed(L, o);
                return 1;
            } else {
                // Anything else, such as three arguments or a number in position 1, raises a Lua
                // error that names the method.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.Util.Child");
            }
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Peer(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform, string>(L, 1)) {
                UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
                string arg1 = LuaInterface.ToLua.ToString(L, 2);
                // Forwards the Transform and the name string to Util.Peer and returns the
                // GameObject it gives back.
                UnityEngine.GameObject o = LuaFramework.Util.Peer(arg0, arg1);
                LuaInterface.ToLua.PushSealed(L, o);
                return 1;
            } else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject, string>(L, 1)) {
                UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
                string arg1 = LuaInterface.ToLua.ToString(L, 2);
                // Forwards the GameObject form to the matching Util.Peer overload.
                UnityEngine.GameObject o = LuaFramework.Util.Peer(arg0, arg1);
                LuaInterface.ToLua.PushSealed(L, o);
                return 1;
            } else {
                // No matching overload for the given arguments raises a Lua error that names Peer.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.Util.Peer");
            }
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int IsNumeric(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // Requires exactly one string-like argument and returns Util's verdict as a Lua
            // boolean.
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            bool o = LuaFramework.Util.IsNumeric(arg0);
            // lua_pushboolean maps the C# bool to Lua true or false.
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int HashToMD5Hex(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Forwards the string and returns Util's hex string result as one Lua string.
            string o = LuaFramework.Util.HashToMD5Hex(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int md5(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // md5 has the same one-string-in, one-string-out shape as HashToMD5Hex but calls its
            // own Util member.
            string o = LuaFramework.Util.md5(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int md5file(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // md5file takes one string argument and forwards it unchanged to Util.md5file.
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            string o = LuaFramework.Util.md5file(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int ClearChild(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // The generic CheckObject<Transform> raises a Lua error unless argument 1 is a
            // Transform, so Util.ClearChild always receives that type.
            UnityEngine.Transform arg0 = LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
            LuaFramework.Util.ClearChild(arg0);
            // Returning 0 means the Lua call yields no values, which matches Util.ClearChild
            // returning void.
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetColor(System.IntPtr L) {
        try {
            // Exactly four numbers are required; each is narrowed to float and passed to Util in
            // the same order the script gave them.
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            UnityEngine.Color o = LuaFramework.Util.GetColor(arg0, arg1, arg2, arg3);
            // The Color struct goes back through the Color overload of Push.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int SetColor(System.IntPtr L) {
        try {
            // Exactly five arguments: an untyped first value followed by four numbers, each
            // narrowed to float.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            // The target is taken as a plain object, so any Lua value passes this step and the
            // type handling is up to Util.SetColor.
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
            LuaFramework.Util.SetColor(arg0, arg1, arg2, arg3, arg4);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int ClearMemory(System.IntPtr L) {
        try {
            // ClearMemory takes no arguments and returns nothing to Lua.
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            LuaFramework.Util.ClearMemory();
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int SetCollider(System.IntPtr L) {
        try {
            // No CheckArgsCount here; the count is needed instead to size the trailing parameter
            // array.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            // luaL_checkboolean requires a Lua boolean in position 2 and raises a Lua error for
            // any other type.
            bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            // CheckLuaFunction raises a Lua error unless position 3 holds a function, and it
            // returns a LuaFunction reference that C# code can invoke later.
            LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
            // Collects count - 3 values starting at position 4; for example, a call with 5
            // arguments passes the values at positions 4 and 5 as a two-element array.
            object[] objs3 = LuaInterface.ToLua.ToParamsObject(L, 4, count - 3);
            LuaFramework.Util.SetCollider(arg0, arg1, arg2, objs3);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int IsNumber(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            bool o = LuaFramework.Util.IsNumber(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetFileText(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            string o = LuaFramework.Util.GetFileText(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int AppContentPath(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            string o = LuaFramework.Util.AppContentPath();
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int AddClick(System.IntPtr L) {
        try {
            // As in SetCollider, the total count is read only to size the trailing array.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            // The handler is read as a plain object rather than with CheckLuaFunction, so whatever
            // Lua value is given is passed on for Util.AddClick to interpret.
            object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
            // Collects count - 2 values starting at position 3; a call with 4 arguments yields a
            // two-element array.
            object[] objs2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
            LuaFramework.Util.AddClick(arg0, arg1, objs2);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int AddCallback(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
            // Trailing values from position 3 onward are forwarded as one object array, sized by
            // count - 2.
            object[] objs2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
            LuaFramework.Util.AddCallback(arg0, arg1, objs2);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int AddPress(System.IntPtr L) {
        try {
            // Unlike AddClick, AddPress takes exactly two arguments and has no trailing array, so
            // any extra values raise a Lua error.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
            LuaFramework.Util.AddPress(arg0, arg1);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int AddOnDragStart(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            // Here the handler must be a real Lua function, and anything else raises a Lua error
            // before Util is called.
            LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
            // Extra values start at position 3; a call with only the object and the function gives
            // count - 2 = 0 extras.
            object[] objs2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
            LuaFramework.Util.AddOnDragStart(arg0, arg1, objs2);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int AddOnDrag(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            // Same required-function check as AddOnDragStart.
            LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
            object[] objs2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
            // Forwards to Util.AddOnDrag with the same argument layout.
            LuaFramework.Util.AddOnDrag(arg0, arg1, objs2);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int AddOnDragEnd(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            // Same argument layout as the other two drag registrations.
            LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
            object[] objs2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
            // Forwards to Util.AddOnDragEnd.
            LuaFramework.Util.AddOnDragEnd(arg0, arg1, objs2);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int ToBSC(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // The single argument is passed untyped, and Util.ToBSC returns the string pushed
            // back.
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            string o = LuaFramework.Util.ToBSC(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Log(System.IntPtr L) {
        try {
            // All three logging callbacks take exactly one string-like argument and return nothing
            // to Lua.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            LuaFramework.Util.Log(arg0);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int LogWarning(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Forwards the message to Util.LogWarning.
            LuaFramework.Util.LogWarning(arg0);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int LogError(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Forwards the message to Util.LogError.
            LuaFramework.Util.LogError(arg0);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int LoadAllAsset(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            if (count == 1) {
                // CheckObject with an explicit type raises a Lua error unless position 1 holds an
                // AssetBundle.
                UnityEngine.AssetBundle arg0 = (UnityEngine.AssetBundle)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.AssetBundle));
                UnityEngine.Object[] o = LuaFramework.Util.LoadAllAsset(arg0);
                // The loaded asset array is pushed as a single array value, not spread into
                // multiple Lua results.
                LuaInterface.ToLua.Push(L, o);
                return 1;
            } else if (count == 3) {
                UnityEngine.AssetBundle arg0 = (UnityEngine.AssetBundle)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.AssetBundle));
                // In the three-argument form both strings are required and reach Util in script
                // order.
                string arg1 = LuaInterface.ToLua.CheckString(L, 2);
                string arg2 = LuaInterface.ToLua.CheckString(L, 3);
                UnityEngine.Object[] o = LuaFramework.Util.LoadAllAsset(arg0, arg1, arg2);
                LuaInterface.ToLua.Push(L, o);
                return 1;
            } else {
                // Any other count, for example two arguments, raises a Lua error naming
                // LoadAllAsset.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.Util.LoadAllAsset");
            }
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int AddComponent(System.IntPtr L) {
        try {
            // Exactly three arguments: a GameObject followed by two strings that are passed in
            // order.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            string arg1 = LuaInterface.ToLua.CheckString(L, 2);
            string arg2 = LuaInterface.ToLua.CheckString(L, 3);
            UnityEngine.Component o = LuaFramework.Util.AddComponent(arg0, arg1, arg2);
            // Component is not sealed, so the general Push is used here rather than the PushSealed
            // path taken for GameObject results.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int LoadPrefab(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Takes one string argument and returns the GameObject produced by Util.LoadPrefab.
            UnityEngine.GameObject o = LuaFramework.Util.LoadPrefab(arg0);
            // GameObject is sealed, so the result takes the PushSealed path.
            LuaInterface.ToLua.PushSealed(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int CallMethod(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            string arg1 = LuaInterface.ToLua.CheckString(L, 2);
            // Extras start at position 3; CallMethod("A", "B", 1, 2) passes a two-element array
            // holding 1 and 2.
            object[] objs2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
            object[] o = LuaFramework.Util.CallMethod(arg0, arg1, objs2);
            // The whole object array is pushed as one value, so the script receives a single array
            // rather than multiple return values.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int ConvertToMD5(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Forwards one string to Util.ConvertToMD5 and pushes its string result.
            string o = LuaFramework.Util.ConvertToMD5(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetRndToken(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            // GetRndToken takes no arguments and returns one string.
            string o = LuaFramework.Util.GetRndToken();
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetDeviceCode(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            // GetDeviceCode takes no arguments and returns one string.
            string o = LuaFramework.Util.GetDeviceCode();
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetHardId(System.IntPtr L) {
        try {
            // Three arguments in a fixed order: a number truncated to int, a strict Lua boolean,
            // then a string.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            string arg2 = LuaInterface.ToLua.CheckString(L, 3);
            string o = LuaFramework.Util.GetHardId(arg0, arg1, arg2);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int IsMatch(System.IntPtr L) {
        try {
            // Both strings are required and are passed in script order as the first and second
            // Util parameters.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            string arg1 = LuaInterface.ToLua.CheckString(L, 2);
            bool o = LuaFramework.Util.IsMatch(arg0, arg1);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int ToCharArray(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            char[] o = LuaFramework.Util.ToCharArray(arg0);
            // The char array is pushed as one array value rather than as a Lua string.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int ToByteArray(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            byte[] o = LuaFramework.Util.ToByteArray(arg0);
            // The byte array is likewise pushed as a single array value.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int FormatPhoneNum(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // Forwards one string to Util.FormatPhoneNum and returns its string result.
            string o = LuaFramework.Util.FormatPhoneNum(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int MoneyFormat(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // Any Lua value is accepted and boxed, so numbers and strings both reach
            // Util.MoneyFormat as object.
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            string o = LuaFramework.Util.MoneyFormat(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Split(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The separator argument is untyped, leaving Util.Split to decide which Lua value
            // types it handles.
            object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
            string[] o = LuaFramework.Util.Split(arg0, arg1);
            // The resulting string array comes back as one array value.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int NumberToUpper(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
            // The single value is passed untyped and Util.NumberToUpper returns the string pushed
            // back.
            string o = LuaFramework.Util.NumberToUpper(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GenerateRandomNum(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // The numeric argument is truncated toward zero before use; GenerateRandomNum(6.8)
            // passes 6.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            string o = LuaFramework.Util.GenerateRandomNum(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GenerateRandomStr(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // Same truncating conversion as GenerateRandomNum.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            string o = LuaFramework.Util.GenerateRandomStr(arg0);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int DontDestory(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // CheckObject<UnityEngine.Object> accepts any Unity object, such as a GameObject or a
            // component, and rejects other values with a Lua error.
            UnityEngine.Object arg0 = LuaInterface.ToLua.CheckObject<UnityEngine.Object>(L, 1);
            LuaFramework.Util.DontDestory(arg0);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int ToLuaArray(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // The table argument is checked as in GetBytes before being handed to Util.ToLuaArray.
            LuaInterface.LuaTable arg0 = LuaInterface.ToLua.CheckLuaTable(L, 1);
            LuaInterface.LuaTable[] o = LuaFramework.Util.ToLuaArray(arg0);
            // The LuaTable array is pushed back as a single value.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int LuaTableToVector2s(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LuaInterface.LuaTable arg0 = LuaInterface.ToLua.CheckLuaTable(L, 1);
            // Converts the checked table through Util and pushes the Vector2 array as one value.
            UnityEngine.Vector2[] o = LuaFramework.Util.LuaTableToVector2s(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int LuaTableToVector3s(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LuaInterface.LuaTable arg0 = LuaInterface.ToLua.CheckLuaTable(L, 1);
            // Same pattern as LuaTableToVector2s, producing a Vector3 array instead.
            UnityEngine.Vector3[] o = LuaFramework.Util.LuaTableToVector3s(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int NewDataBase(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            // Despite its name, arg0 holds the returned database object, which PushObject wraps
            // for Lua as userdata.
            Jalnetix.Net.DataBase arg0 = LuaFramework.Util.NewDataBase();
            LuaInterface.ToLua.PushObject(L, arg0);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int SaveImage(System.IntPtr L) {
        try {
            // Three arguments in a fixed order: a string, a Texture2D, then a strict boolean.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            string arg0 = LuaInterface.ToLua.CheckString(L, 1);
            // The explicit-type CheckObject raises a Lua error unless position 2 is a Texture2D.
            UnityEngine.Texture2D arg1 = (UnityEngine.Texture2D)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Texture2D));
            bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
            LuaFramework.Util.SaveImage(arg0, arg1, arg2);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int getTexture2D(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // Any Texture subtype is accepted as input, and the Texture2D that Util returns is
            // pushed through PushSealed because Texture2D is sealed.
            UnityEngine.Texture arg0 = LuaInterface.ToLua.CheckObject<UnityEngine.Texture>(L, 1);
            UnityEngine.Texture2D o = LuaFramework.Util.getTexture2D(arg0);
            LuaInterface.ToLua.PushSealed(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int UpdateVerifyCode(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            // UpdateVerifyCode takes no arguments and returns nothing to Lua.
            LuaFramework.Util.UpdateVerifyCode();
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int LoadVerifyCode(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            // LoadVerifyCode takes no arguments and returns Util's result as a Lua boolean.
            bool o = LuaFramework.Util.LoadVerifyCode();
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_DataPath(System.IntPtr L) {
        try {
            LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.Util.DataPath);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ResPath(System.IntPtr L) {
        try {
            // ResPath is read and pushed the same way as DataPath.
            LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.Util.ResPath);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_NetAvailable(System.IntPtr L) {
        try {
            // The boolean is read from Util on every access, so it is not cached on the Lua side.
            LuaInterface.LuaDLL.lua_pushboolean(L, LuaFramework.Util.NetAvailable);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_IsWifi(System.IntPtr L) {
        try {
            // IsWifi is read live in the same way as NetAvailable.
            LuaInterface.LuaDLL.lua_pushboolean(L, LuaFramework.Util.IsWifi);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_isApplePlatform(System.IntPtr L) {
        try {
            // Read-only platform flag, pushed as a Lua boolean.
            LuaInterface.LuaDLL.lua_pushboolean(L, LuaFramework.Util.isApplePlatform);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_isAndroidPlatform(System.IntPtr L) {
        try {
            // Read-only platform flag, pushed the same way as isApplePlatform.
            LuaInterface.LuaDLL.lua_pushboolean(L, LuaFramework.Util.isAndroidPlatform);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
