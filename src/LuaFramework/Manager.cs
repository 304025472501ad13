using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Base of the framework's managers: they reach the facade and each other through it.
    /// </summary>
    public class Manager : MonoBehaviour
    {
        public AppFacade facade
        {
            get { return AppFacade.Instance; }
        }

        public ResourceManager ResManager
        {
            get { return facade.GetManager<ResourceManager>(); }
        }

        public ThreadManager ThreadManager
        {
            get { return facade.GetManager<ThreadManager>(); }
        }
    }
}
