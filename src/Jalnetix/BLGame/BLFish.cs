/*
 * Represents one fish: its id and kind, a DOTween path that moves it, and a sprite animation that
 * shows hits and death. Movement can be paused for a time and then resumed. When the path
 * completes or the death animation ends, the fish removes itself through the fish manager.
 */
using UnityEngine;
using DG.Tweening;

namespace Jalnetix.BLGame
{
    public class BLFish :MonoBehaviour
    {
        public int kind;
        public short id;

        // 鱼的路径
        public Tweener tweener;

        public bool isLock;

        private SpriteAnimation _animation;
        private SpriteAnimation m_animation
        {
            get
            {
                if (_animation == null)
                {
                    _animation = GetComponent<SpriteAnimation>();
                    // Hooking onDie here ties the end of the death animation to removal. The hook
                    // exists only after the first access to this property.
                    _animation.onDie = Complete;
                }
                return _animation;
            }
        }

        public bool isDie {
			get{return m_animation.type == SpriteAnimation.AnimationType.Die;}
		}
		

        public void Init(short id, int kind)
        {
            this.id = id;
            this.kind = kind;
        }
       

        public void Complete()
        {
            if (BLGameManager.fishManager)
            {
                BLGameManager.fishManager.RemoveFish(id);
            }
        }

        /// <summary>
        /// 被捕获
        /// </summary>
        public void Caught()
        {
            // Plays the death animation and pauses the path, and removal follows when the
            // animation ends.
            m_animation.PlayDie();
            MoveEnd();
        }

        /// <summary>
        /// 被子弹攻击
        /// </summary>
        public void Atked()
        {
            m_animation.PlayAtked(0.5f);
        }

        public void MoveEnd()
        {
            if (tweener != null)
            {
                tweener.Pause();
                CancelInvoke("BeginMove");
            }
        }

        public void PauseMove(float duration)
        {
            if (tweener != null)
            {
                tweener.Pause();
                CancelInvoke("BeginMove");
                // Cancelling first means a repeated pause restarts the timer instead of queueing
                // several resumes.
                Invoke("BeginMove", duration);
            }
        }

        public void PauseMove()
        {
            PauseMove(BLGameManager.config.fishPauseTimes);
        }

        public void BeginMove()
        {
            // A despawned fish stays paused.
            if (tweener != null && gameObject.activeSelf)
            {
                tweener.Play();
            }
        }

        /// <summary>
        /// 是否在屏幕内
        /// </summary>
        /// <returns></returns>
        public bool InScreen()
        {
            // Requires the animation's own inScreen flag, an active object and the configured
            // pixel limits.
            if (m_animation.inScreen && gameObject.activeSelf)
            {
                return BLGameManager.config.InScreen(transform.position);
            }
            else
            {
                return false;
            }
        }

        public Vector3 GetPosition()
        {
            return transform.position;
        }
    }
}
