using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// The managers for C# and Lua callers, as Main registered them with the facade.
    /// </summary>
    public static class LuaHelper
    {
        public static ResourceManager GetResManager()
        {
            return AppFacade.Instance.GetManager<ResourceManager>();
        }

        public static PanelManager GetPanelManager()
        {
            return AppFacade.Instance.GetManager<PanelManager>();
        }

        public static SoundManager GetSoundManager()
        {
            return AppFacade.Instance.GetManager<SoundManager>();
        }

        public static GameManager GetGameManager()
        {
            return AppFacade.Instance.GetManager<GameManager>();
        }
    }
}
