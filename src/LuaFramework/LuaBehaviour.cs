using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Ties a GameObject to the Lua table of the same name: Awake calls its Awake with the
    /// GameObject, Start its Start, and CallMethod any of its functions.
    /// </summary>
    public class LuaBehaviour : MonoBehaviour
    {
        protected AssetBundle bundle;

        protected void Awake()
        {
            CallMethod("Awake", gameObject);
        }

        protected void Start()
        {
            CallMethod("Start");
        }

        /// <summary>The bundle the GameObject's prefab came from.</summary>
        public void OnInit(AssetBundle bundle)
        {
            this.bundle = bundle;
        }

        protected object[] CallMethod(string func, params object[] args)
        {
            return Util.CallMethod(name, func, args);
        }
    }
}
