/*
 * Animates a SpriteRenderer in one of two ways, chosen by the current config's type: it cycles
 * sprite frames, or it spins the object with a looping rotation tween. PlayRun and PlayDie select
 * a config, switch the 2D collider on or off, and schedule Finish with Invoke, while
 * InvokeRepeating drives Play to advance the frames. Finish runs the registered Lua callbacks and
 * then the C# event. It then returns the transform to the "3DPool" pool, disposes the Lua
 * callbacks and cancels every pending Invoke. OnEnable restarts the run animation when
 * playOnEanble is set.
 */
using UnityEngine;
using LuaInterface;

namespace Jalnetix
{
    public class SpriteAnimator : MonoBehaviour {

        public int ID;//这是播放动画从目标控制器获得的ID值
        /// <summary>
        /// 播放跑动画
        /// </summary>
        public AnimationConfig RunAnimation;
        /// <summary>
        /// 播放死亡动画
        /// </summary>
        public AnimationConfig DieAnimation;
        /// <summary>
        /// 动画播放结束事件
        /// </summary>
        public System.Action FinishedEvents;

        /// <summary>
        /// 指示是否等播放完成后播放下一个动画
        /// </summary>
        public bool playOnFinished = false;
        /// <summary>
        /// 指示是否正在播放动画
        /// </summary>
        public bool isPlaying = false;
        public bool playOnEanble = true;

        private SpriteRenderer _mRender;
        /// <summary>
        /// Parallel lists: finishIndex[i] is the key under which onFinish[i] was registered, and it
        /// is used only to reject duplicate keys.
        /// </summary>
        private System.Collections.Generic.List<LuaFunction> onFinish = new System.Collections.Generic.List<LuaFunction>();
        private System.Collections.Generic.List<string> finishIndex = new System.Collections.Generic.List<string>();

        private SpriteRenderer mRender
        {
            get
            {
                if (_mRender == null)
                  _mRender  = transform.GetComponent<SpriteRenderer>();

                return _mRender;
            }
        }

         protected Collider2D _box;
        protected Collider2D mBox{
            get
            {
                if (_box == null)
                    _box = gameObject.GetComponent<Collider2D>();

                return _box;
            }
        }


        private AnimationConfig current;
        private int index;
        private TweenRotation mTweener;
        public virtual void PlayRun()
        {
            // isPlaying is set only by Play (sprite mode) and cleared only by Finish, so this
            // guard ignores a restart only while a sprite cycle has started and not yet finished.
            if (playOnFinished && isPlaying) return;

            index = 0;
            current = RunAnimation;
            // Restores the normal tint, so a red hit tint from PlayAtked does not carry into a new
            // run.
            mRender.color = Color.white;

            SetBox(true);

            if (current.type == AnimationType.Sprite)
            {
                // Cancelling first stops a restart from stacking a second repeating Play on top of
                // the old one.
                CancelInvoke("Play");
                InvokeRepeating("Play", current.delay, current.interval);
                // Play first fires only after delay seconds, so the first frame is shown at once;
                // with no sprites the current sprite is kept.
                mRender.sprite = current.count == 0 ? mRender.sprite : current.sprites[0];

                //如果动画持续时间设置大于0就表示，在指定的动画持续时间结束后播放结束
                if (current.duration != 0)
                {
                    // In sprite mode duration counts full cycles, not seconds: 4 sprites, interval
                    // 0.1 and duration 2 give Finish after 0.8 s. The initial delay is not added.
                    Invoke("Finish", current.count * current.interval * current.duration);
                }
            }
            else
            {
                this.SetTween();
                mRender.sprite = current.count == 0 ? mRender.sprite : current.sprites[0];
                if (current.duration != 0)
                {
                    // In tween mode duration is plain seconds.
                    Invoke("Finish", current.duration);
                }
            }

        }

        public virtual void PlayDie()
        {
            index = 0;
            current = DieAnimation;

            SetBox(false);

            if (current.type == AnimationType.Sprite)
            {
                CancelInvoke("Play");
                InvokeRepeating("Play", current.delay, current.interval);
                // Unlike PlayRun, Finish is always scheduled here, so a duration of 0 schedules it
                // with zero delay. No first frame is set in this branch; it appears when Play
                // first runs.
                Invoke("Finish", current.count * current.interval * current.duration);
            }
            else
            {
                this.SetTween();
                mRender.sprite = current.count == 0 ? mRender.sprite : current.sprites[0];

                Invoke("Finish", current.duration);
            }

          
        }

        /// <summary>
        /// Tints the sprite red for `times` seconds; cancelling the pending restore first means
        /// each new hit restarts the full timer.
        /// </summary>
        public virtual void PlayAtked(float times)
        {
            this.CancelInvoke("RefreshAtked");
            mRender.color = Color.red;
            this.Invoke("RefreshAtked", times);
        }

        private void RefreshAtked()
        {
            mRender.color = Color.white;
        }

        protected void Play()
        {
            //当Sprite的长度为0时，我们并不做任何处理
            if (current.count == 0) return;

            // Wraps the index so the frames loop for as long as InvokeRepeating keeps calling.
            if (index >= current.count) index = 0;

            mRender.sprite = current.sprites[index];
            index++;

            isPlaying = true;
        }

        public void Finish()
        {
            isPlaying = false;
            if (mTweener != null)
            {
                // Disabling the tweener stops the rotation where it is.
                mTweener.enabled = false;
            }

            //lua
            for (int i = 0; i < onFinish.Count; ++i)
            {
                onFinish[i].Call();
            }

            //C#
            if (FinishedEvents != null) FinishedEvents();

            // The object is despawned before the callbacks are cleared and the invokes cancelled.
            // FinishedEvents itself is not cleared.
            PoolManager.getPoolManager("3DPool").DeSpawn(transform);

            ClearFinish();
            // Without arguments this cancels every Invoke on this component, including the
            // repeating Play and any pending RefreshAtked.
            CancelInvoke();
        }

        /// <summary>
        /// A null func is ignored, and a key already present keeps its first function, so the same
        /// callback key cannot fire twice.
        /// </summary>
        public void AddFinish(LuaFunction func, string index)
        {
            if (func != null && !finishIndex.Contains(index))
            {
                onFinish.Add(func);
                finishIndex.Add(index);
            }
        }

        public void ClearFinish()
        {
            for (int i = 0; i < onFinish.Count; ++i)
            {
                // Each LuaFunction reference is released before the lists are emptied; runs after
                // every Finish and on destroy.
                onFinish[i].Dispose();
            }

            onFinish.Clear();
            finishIndex.Clear();
        }

         protected void OnDisable()
        {

        }

        protected void OnEnable()
        {
            if (playOnEanble)
            {
                this.PlayRun();
            }
        }

        protected void OnDestroy()
        {
            ClearFinish();
        }

        protected void SetBox(bool state)
        {
            // Objects without a Collider2D are skipped.
            if (mBox)
            {
                mBox.enabled = state;
            }
        }

        /// <summary>
        /// The TweenRotation is added once and reused. It loops z from 0 to -360, one full turn
        /// every interval seconds, after the config's delay; ResetToBeginning restarts it from 0 on
        /// each call.
        /// </summary>
        void SetTween()
        {
            if (mTweener == null)
            {
                mTweener = this.gameObject.AddComponent<TweenRotation>();
                mTweener.from = Vector3.zero;
                mTweener.to = new Vector3(0, 0, -360);
                mTweener.style = UITweener.Style.Loop;

            }
            mTweener.duration = current.interval;
            mTweener.delay = current.delay;
            mTweener.ResetToBeginning();
            mTweener.PlayForward();
            mTweener.enabled = true;
        }


    }
}
