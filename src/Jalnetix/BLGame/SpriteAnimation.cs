/*
 * Plays a sprite object's run or die animation by combining a frame loop on the frame renderers
 * and their shade copies with a looping full-turn spin on the rotation renderers. PlayRun and
 * PlayDie pick the matching Frame and Config, toggle the 2D box collider, and call Play, which
 * sets type only if something could start. Complete stops the tweens, returns the object to the
 * prefab pool, calls onDie and resets type. It runs when a finite frame loop ends, when a timed
 * rotation expires, or when a playing object leaves the screen. Becoming visible starts the run
 * animation if nothing is playing.
 */
using UnityEngine;
using System.Collections;

namespace Jalnetix.BLGame
{
    /// <summary>
    /// 动画显示设置.
    /// </summary>
    [System.Serializable]
    public class Config
    {
        public float framerate;     // 转速/帧速
        public float delay;         // 消失延迟
        public float duration = -1; // 持续时间[-1, ∞]
        public bool enable = true;
    }

    /// <summary>
    /// 帧动画设置.
    /// </summary>
    [System.Serializable]
    public class Frame : Config
    {
        public Sprite[] frames;
        public int count { get { return frames.Length; } }
        /// <summary>
        /// False when the animation is disabled or has no sprites.
        /// </summary>
        public bool canPlay { get { return enable && frames.Length > 0; } }
    }

    public class SpriteAnimation : MonoBehaviour
    {

        public enum AnimationType
        {
            None, Run, Die
        }

        [HideInInspector]
        public int id;
        #region RefAttribute
        public SpriteRenderer[] frameRender;
        public SpriteRenderer[] rotRender;
        public SpriteRenderer[] frameShade;
        public SpriteRenderer[] rotShade;
        public Frame runFrame;
        public Frame dieFrame;
        public Config runRot;
        public Config dieRot;
        public bool hideOnInvisible = true;
        #endregion

        /// <summary>
        /// Kept up to date by the visibility callbacks below.
        /// </summary>
        public bool inScreen;

        /// <summary>
        /// Called by Complete after the object has been handed back to the pool.
        /// </summary>
        public System.Action onDie;

        public AnimationType type;

        public bool isPlaying { get { return type != AnimationType.None; } }

        /// <summary>
        /// One tween per rotRender followed by one per rotShade. They are created on the first
        /// PlayRotation and reused afterwards.
        /// </summary>
        private TweenRotation[] mTweener;

        private Frame mCurFrames;
        private Config mCurRot;
        private Color mAtkColor = new Color(0.96f, 0.76f, 0.17f, 1);

        /// <summary>
        /// Reads mCurRot, so it is only meaningful after PlayRun or PlayDie has set it.
        /// </summary>
        private bool canRotate { get { return mCurRot.enable && rotRender.Length > 0; } }
        private bool canFrames { get { return mCurFrames.canPlay && frameRender.Length > 0; } }
        private int tweenerLen { get { return rotRender.Length + rotShade.Length; } }
        private BoxCollider2D mBox;

        public void SetAtkColoc(float r, float g, float b, float a) {
            mAtkColor = new Color(r, g, b, a);
        }

        public void PlayRun()
        {
            mCurFrames = runFrame;
            mCurRot = runRot;
            SetBox(true);
            type = Play() ? AnimationType.Run : AnimationType.None;
        }

        public void PlayDie()
        {
            mCurFrames = dieFrame;
            mCurRot = dieRot;
            SetBox(false);
            type = Play() ? AnimationType.Die : AnimationType.None;
        }

        private bool Play()
        {
            // An inactive object, or one with neither frames nor rotation to play, starts nothing
            // and leaves type as None.
            if (!gameObject.activeSelf || (!canFrames) && (!canRotate)) return false;
            if (canFrames)
            {
                // Stopping first means a replay restarts the frame loop instead of running a
                // second one alongside it.
                StopCoroutine("UpdateSprites");
                StartCoroutine("UpdateSprites");
            }
            if (canRotate)
            {
                PlayRotation();
                // A timed Complete is scheduled unless frames play a finite count, in which case
                // the frame coroutine calls Complete when it ends.
                if (mCurRot.duration != -1 && (!canFrames || mCurFrames.duration == -1))
                {
                    Invoke("Complete", mCurRot.duration + mCurRot.delay);
                }
            }
            return true;
        }

        /// <summary>
        /// 更新Sprite.
        /// </summary>
        private IEnumerator UpdateSprites()
        {
            // duration counts whole passes through the frames, and -1 loops forever. For example,
            // duration 2 with 4 frames at framerate 8 runs 8 steps of 0.125 s, then calls Complete
            // after 1 s.
            for (int d = 0; d < mCurFrames.duration || mCurFrames.duration == -1; ++d)
            {
                for (int i = 0; i < mCurFrames.count; i++)
                {
                    for (int j = 0; j < frameRender.Length; j++)
                    {
                        frameRender[j].sprite = mCurFrames.frames[i];
                    }
                    for (int j = 0; j < frameShade.Length; j++)
                    {
                        frameShade[j].sprite = mCurFrames.frames[i];
                    }
                    yield return new WaitForSeconds(1 / mCurFrames.framerate);
                }
            }
            Complete();
        }

        /// <summary>
        /// 初始化旋转动画.
        /// </summary>
        private void PlayRotation()
        {
            if (mTweener == null)
            {
                mTweener = new TweenRotation[tweenerLen];
            }
            for (int i = 0; i < rotRender.Length; ++i)
            {
                // from, to and style are set only when the tween is first found or added. Duration
                // and delay are refreshed on every play.
                if (mTweener[i] == null)
                {
                    mTweener[i] = rotRender[i].gameObject.GetComponent<TweenRotation>();
                    if (mTweener[i] == null)
                    {
                        mTweener[i] = rotRender[i].gameObject.AddComponent<TweenRotation>();
                    }
                    mTweener[i].from = Vector3.zero;
                    mTweener[i].to = new Vector3(0f, 0f, -360f);
                    mTweener[i].style = UITweener.Style.Loop;
                }
                // framerate serves here as the tween duration, i.e. the time for one turn from 0
                // to -360 degrees about z.
                mTweener[i].duration = mCurRot.framerate;
                mTweener[i].delay = mCurRot.delay;
                // Resetting before PlayForward restarts the spin from angle 0 on every play.
                mTweener[i].ResetToBeginning();
                mTweener[i].PlayForward();
                mTweener[i].enabled = true;
            }
            for (int i = rotRender.Length; i < tweenerLen; ++i)
            {
                if (mTweener[i] == null)
                {
                    mTweener[i] = rotShade[i - rotRender.Length].gameObject.GetComponent<TweenRotation>();
                    if (mTweener[i] == null)
                    {
                        mTweener[i] = rotShade[i - rotRender.Length].gameObject.AddComponent<TweenRotation>();
                    }
                    mTweener[i].from = Vector3.zero;
                    mTweener[i].to = new Vector3(0f, 0f, -360f);
                    mTweener[i].style = UITweener.Style.Loop;
                }
                mTweener[i].duration = mCurRot.framerate;
                mTweener[i].delay = mCurRot.delay;
                mTweener[i].ResetToBeginning();
                mTweener[i].PlayForward();
                mTweener[i].enabled = true;
            }
        }

        /// <summary>
        /// 停止动画并对象池回收.
        /// </summary>
        private void Complete()
        {
            for (int i = 0; mTweener != null && i < mTweener.Length; ++i) mTweener[i].enabled = false;
            // Without a pool the object is not despawned and only a log line is written. onDie and
            // the type reset still run.
            if (BLGameManager.prefabPool != null)
            {
                BLGameManager.prefabPool.DeSpawn(transform);
            }
            else
            {
                LuaInterface.Debugger.Log(name + " Not Found PoolManager");
            }
            if (this.onDie != null) onDie();
            type = AnimationType.None;
        }

        /// <summary>
        /// Tints the frame and rotation renderers (not the shades) for times seconds. Cancelling
        /// the pending reset first means a new hit keeps the tint until its own timer ends instead
        /// of being cleared by an earlier one.
        /// </summary>
        public void PlayAtked(float times) {
            CancelInvoke("ResetColor");
            for (int j = 0; j < frameRender.Length; j++) {
                frameRender[j].color = mAtkColor;
            }
            for (int i = 0; i < rotRender.Length; i++) {
                rotRender[i].color = mAtkColor;
            }
            Invoke("ResetColor", times);
        }

        /// <summary>
        /// Colours are set to white rather than back to whatever they were before the hit.
        /// </summary>
        private void ResetColor() {
            for (int j = 0; j < frameRender.Length; j++) {
                frameRender[j].color = Color.white;
            }
            for (int i = 0; i < rotRender.Length; i++) {
                rotRender[i].color = Color.white;
            }
        }

        /// <summary>
        /// The collider is looked up once and cached; if the object has none, this does nothing.
        /// Run enables it and die disables it.
        /// </summary>
        private void SetBox(bool enable) {
            if (mBox == null) {
                mBox = transform.GetComponent<BoxCollider2D>();
                if (mBox == null) return;
            }

            mBox.enabled = enable;
        }

        void OnBecameVisible()
        {
            if (type == AnimationType.None)
            {
                PlayRun();
            }
            inScreen = true;
        }

        void OnBecameInvisible()
        {
            // A playing object that leaves the screen ends early through Complete, which despawns
            // it.
            if (hideOnInvisible && type != AnimationType.None) Complete();
            inScreen = false;
        }

        /// <summary>
        /// Only type is reset here, without Complete, so the next visibility event starts the run
        /// animation again.
        /// </summary>
        void OnDisable()
        {
            type = AnimationType.None;
        }
    }
}
