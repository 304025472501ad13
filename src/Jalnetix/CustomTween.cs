using DG.Tweening;
using LuaInterface;

namespace Jalnetix
{
    /// <summary>
    /// The handle Lua keeps for a tween started from C# (DOTweenMgr, FishTraceBulider), so a Lua
    /// function can be told when the tween ends.
    /// </summary>
    public class CustomTween
    {
        Tweener tweener;

        public CustomTween(Tweener tweener)
        {
            this.tweener = tweener;
        }

        /// <summary>
        /// Calls func once the tween completes (not when it is killed first). Returns this handle,
        /// so a caller can keep the result.
        /// </summary>
        public CustomTween OnComplete(LuaFunction func)
        {
            tweener.OnComplete(delegate
            {
                func.Call();
            });
            return this;
        }
    }
}
