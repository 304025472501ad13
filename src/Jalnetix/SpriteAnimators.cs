/*
 * A container animator that does no frame work itself and forwards run, die and hit calls to the
 * SpriteAnimator components under it. The children are looked up lazily. Only the first child's
 * FinishedEvents is hooked, so when that child finishes, this object's own Finish runs its Lua
 * callbacks and despawns it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jalnetix
{
    public class SpriteAnimators : SpriteAnimator
    {
        private SpriteAnimator[] childs;

        private SpriteAnimator[] mChilds
        {
            get
            {
                // GetComponentsInChildren includes this component too, so it is removed. At least
                // one other animator is needed, because childs[0] is indexed. The assignment
                // replaces any handler already on that child.
                if (childs == null || childs.Length == 0)
                {
                    childs = transform.GetComponentsInChildren<SpriteAnimator>();

                    List<SpriteAnimator> cs = new List<SpriteAnimator>(childs);
                    cs.Remove(this);
                    childs = cs.ToArray();
                    childs[0].FinishedEvents = OnChildFinish;
                }
                return childs;
            }
        }

        void Start()
        {
        }

        public override void PlayDie()
        {
            this.SetBox(false);

            for (int i = 0; i < mChilds.Length; i++)
            {
                mChilds[i].PlayDie();
            }
        }

        public override void PlayRun()
        {
            this.SetBox(true);

            for (int i = 0; i < mChilds.Length; i++)
            {
                mChilds[i].PlayRun();
            }
        }

        public override void PlayAtked(float times)
        {
            for (int i = 0; i < mChilds.Length; i++)
            {
                mChilds[i].PlayAtked(times);
            }
        }

        private void OnChildFinish()
        {
            Finish();
        }
    }
}
