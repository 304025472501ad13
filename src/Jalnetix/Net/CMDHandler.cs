/*
 * Forwards each packet to a Lua function named OnHandler in the module given by name, through
 * LuaFramework.Util.CallMethod. The first return value says whether the packet was handled, and a
 * call that returns nothing counts as handled.
 */
using UnityEngine;
using LuaInterface;

namespace Jalnetix.Net
{
    public class CMDHandler : IHandler
    {

        private ClientSocket cs;
        private string name;
        public CMDHandler(ClientSocket cs, string name)
        {
            this.cs = cs;
            this.name = name;
        }

        private object[] result;

        public bool Handler(NetPacket packet)
        {
            result = CallMethod("OnHandler", packet);
            if (result == null || result.Length < 1) return true;
            // A first return value that is not a boxed bool makes this cast throw.
            return (bool)result[0];
        }

        private object[] CallMethod(string func, params object[] args)
        {
            return LuaFramework.Util.CallMethod(this.name, func, args);
        }
    }
}
