// Stand-in for tolua's LuaState start-up: Lua's print writes to the log, as tolua's does.
using System;

namespace LuaInterface
{
    public partial class LuaState
    {
        // print(...) logs one line (Debug.Log): its arguments through tostring, tab-separated.
        void OpenPrint()
        {
            BeginModule(null);
            RegFunction("print", Log);
            EndModule();
            DoString("local log = print\nfunction print(...) local t = table.pack(...) for i = 1, t.n do t[i] = tostring(t[i]) end log(table.concat(t, '\\t')) end", "print");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Log(IntPtr L)
        {
            Debugger.Log(ToLua.Str(S(L), 1));
            return 0;
        }
    }
}
