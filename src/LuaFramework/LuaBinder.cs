/*
 * Registers C# classes with the LuaState during LuaManager.Awake, which calls Bind after setting
 * the loader and before DelegateFactory.Init and lua.Start. Bind nests BeginModule and EndModule
 * calls so that each wrap lands in the Lua table path of its namespace. It then passes the types
 * list on one entry at a time.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaFramework
{
    /// <summary>
    /// Puts the C# classes Lua reaches into the LuaState: each wrap of src/ under its namespace,
    /// then the Lua-facing classes that have no wrap, which Lua reaches by reflection.
    /// </summary>
    public static class LuaBinder
    {
        /// <summary>The Lua-facing classes without a wrap; each sits under its namespace.</summary>
        public static readonly List<Type> types = new List<Type>
        {
            typeof(LuaHelper),
            typeof(AppConst),
            typeof(ResourceManager),
            typeof(PanelManager),
            typeof(SoundManager),
            typeof(Jalnetix.SceneManager),
            typeof(Jalnetix.LoadProgress),
            typeof(Jalnetix.GameHall),
            typeof(Jalnetix.GameClient),
            typeof(MahJong.XueLiu.XueLiuMahJongHandler),
            typeof(MahJong.XueLiu.XueLiuMahJongCtrl),
            typeof(XLMahJong.Game.XueLiuMahJongCtrl),
            typeof(IOSHelper),
            typeof(Jalnetix.PoolManager),
            typeof(Jalnetix.BLGame.BLGameManager),
            typeof(MahJong.Normal.MahJongHandler),
            typeof(MahJong.Normal.WZMJMahJongCtrl),
            typeof(MahJong.Normal.MJValue),
            typeof(Jalnetix.DOTweenMgr),
            typeof(Jalnetix.CustomTween),
            typeof(Jalnetix.FishTraceBulider),
            typeof(HZMahJong.Game.MahJongHandler),
            typeof(URLLoadManager),
            typeof(Jalnetix.SpriteAnimator),
            typeof(HZMahJong.Game.GameManager),
            typeof(MahJong.XueLiu.XueLiuGameManager),
            typeof(XLMahJong.Game.XueLiuGameManager),
        };

        public static void Bind(LuaState L)
        {
            // The null module opens the global scope. Each later BeginModule nests inside
            // whichever module is still open, so the pairs must stay balanced.
            L.BeginModule(null);
            L.BeginModule("Jalnetix");
            L.BeginModule("Net");
            Jalnetix_Net_DataBaseWrap.Register(L);
            Jalnetix_Net_HeaderWrap.Register(L);
            Jalnetix_Net_NetPacketWrap.Register(L);
            Jalnetix_Net_ClientSocketWrap.Register(L);
            Jalnetix_Net_NetManagerWrap.Register(L);
            L.EndModule();
            L.BeginModule("BLGame");
            Jalnetix_BLGame_BLConfigWrap.Register(L);
            L.EndModule();
            // This EndModule closes Jalnetix and returns to the global scope, so LuaFramework sits
            // beside Jalnetix rather than inside it.
            L.EndModule();
            L.BeginModule("LuaFramework");
            LuaFramework_UtilWrap.Register(L);
            L.EndModule();
            L.BeginModule("XLMahJong");
            L.BeginModule("Game");
            XLMahJong_Game_XueLiuMahJongHandlerWrap.Register(L);
            L.EndModule();
            L.EndModule();
            // Closes the global module opened first, so the RegType loop below runs after every
            // BeginModule has been matched.
            L.EndModule();
            // The types are registered in the order the list gives.
            for (int i = 0; i < types.Count; i++) L.RegType(types[i]);
        }
    }
}
