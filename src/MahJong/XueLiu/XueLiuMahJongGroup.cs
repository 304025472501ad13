/*
 * Shows one group of tiles from up to six named child slots: leftTip, rightTip, left, right, top
 * and bot. Init adds an XueLiuMahJong to each child it finds and hides them all, and it must run
 * before any other method because the rest read the slot fields. SetValue fills left, bot, right
 * and top from the given bytes in that index order, points one arrow, and keeps the bytes sorted
 * for value. BuGang and QiangGang show or hide the top slot on its own.
 */
using System;
using UnityEngine;

namespace MahJong.XueLiu
{
    /// <summary>
    /// A meld group. The slot children are optional.
    /// </summary>
    public class XueLiuMahJongGroup : MonoBehaviour
    {
        protected XueLiuMahJong mLeftTip, mRightTip;
        protected XueLiuMahJong mLeft, mRight, mTop, mBot;

        /// <summary>
        /// The group's bytes, sorted ascending by SetValue; null until the first SetValue.
        /// </summary>
        protected byte[] mValues;

        public byte value
        {
            get
            {
                // Returns 0 before any SetValue and afterwards the smallest byte, since the array
                // is sorted.
                if (mValues == null)
                    return 0;
                return mValues[0];
            }
        }

        public void Init()
        {
            mLeftTip = GetMahJong("leftTip");
            mRightTip = GetMahJong("rightTip");
            mLeft = GetMahJong("left");
            mRight = GetMahJong("right");
            mTop = GetMahJong("top");
            mBot = GetMahJong("bot");
            Reset();
        }

        protected XueLiuMahJong GetMahJong(string name)
        {
            var trans = transform.Find(name);
            if (!trans)
                return null;
            // Every call adds a new component to the child rather than fetching an existing one.
            return trans.gameObject.AddComponent<XueLiuMahJong>();
        }


        public virtual void Reset()
        {
            // Hides every slot that is present, tips included, and clears all four arrows; the
            // group object itself stays active.
            if (mLeftTip)
            {
                mLeftTip.gameObject.SetActive(false);
            }
            if (mRightTip)
            {
                mRightTip.gameObject.SetActive(false);
            }
            if (mLeft)
            {
                mLeft.gameObject.SetActive(false);
            }
            if (mRight)
            {
                mRight.gameObject.SetActive(false);
            }
            if (mTop)
            {
                mTop.gameObject.SetActive(false);
            }
            if (mBot)
            {
                mBot.gameObject.SetActive(false);
            }
            ResetArrow();
        }

        /// <summary>
        /// 设置该牌集
        /// </summary>
        /// <param name="dir">牌的转向标记</param>
        /// <param name="value">这一组麻将牌的值</param>
        public virtual void SetValue(GroupDirection dir, params byte[] value)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            // ToTop and None both act on bot, and None hides its arrow. Arrows set on other slots
            // by earlier calls stay until Reset.
            switch (dir)
            {
                    case GroupDirection.ToLeft:
                        SetArrow(GroupDirection.ToLeft, mLeft);
                        break;
                    case GroupDirection.ToRight:
                        SetArrow(GroupDirection.ToRight, mRight);
                        break;
                    case GroupDirection.ToTop:
                        SetArrow(GroupDirection.ToTop, mBot);
                        break;
                    case GroupDirection.None:
                        SetArrow(GroupDirection.None, mBot);
                        break;
            }
            // Slots take indices left 0, bot 1, right 2, top 3. For example, {5,5,5} fills left,
            // bot and right and leaves top as it was, while four bytes also fill top.
            SetValue(mLeft, value, 0);
            SetValue(mRight, value, 2);
            SetValue(mBot, value, 1);
            SetValue(mTop, value, 3);
            // Sorting happens after the slots are filled, so the display follows the caller's
            // order. The params array itself is sorted, which reorders an array the caller passed
            // in.
            mValues = value;
            Array.Sort(mValues);
        }

        void SetValue(XueLiuMahJong mj, byte[] value, int index)
        {
            if (mj)
            {
                // Slots beyond the given bytes keep whatever they showed before.
                if (index >= value.Length)
                {
                    return;
                }
                mj.SetValue(value[index]);
            }
        }

        void ResetArrow()
        {
            // SetArrow skips a tile that is missing, so Reset, and therefore Init, works on a
            // group without all four tiles.
            SetArrow(GroupDirection.None, mTop);
            SetArrow(GroupDirection.None, mBot);
            SetArrow(GroupDirection.None, mLeft);
            SetArrow(GroupDirection.None, mRight);
        }


        void SetArrow(GroupDirection dir, XueLiuMahJong mj)
        {
            if (mj)
            {
                // Same rotations as XueLiuMahJong.SetDirection: 90 degrees about z for left, -90
                // for right, 0 for top.
                switch (dir)
                {
                        case GroupDirection.ToLeft:
                            mj.SetArrow(true, new Vector3(0, 0, 90));
                            break;
                        case GroupDirection.ToRight:
                            mj.SetArrow(true, new Vector3(0, 0, -90));
                            break;
                        case GroupDirection.ToTop:
                            mj.SetArrow(true, new Vector3(0, 0, 0));
                            break;
                        case GroupDirection.None:
                            mj.SetArrow(false, new Vector3(0, 0, 0));
                            break;
                }
            }
        }

        /// <summary>
        /// 特殊显示(等待推倒的牌)
        /// </summary>
        /// <param name="value"></param>
        public void SpecialDisplay(byte value)
        {
            if (mLeftTip)
            {
                // Each slot that is present, tips included, turns yellow when its byte matches and
                // white otherwise; hidden slots are recolored too.
                mLeftTip.SpecialDisplay(mLeftTip.value == value);
            }
            if (mRightTip)
            {
                mRightTip.SpecialDisplay(mRightTip.value == value);
            }
            if (mLeft)
            {
                mLeft.SpecialDisplay(mLeft.value == value);
            }
            if (mRight)
            {
                mRight.SpecialDisplay(mRight.value == value);
            }
            if (mTop)
            {
                mTop.SpecialDisplay(mTop.value == value);
            }
            if (mBot)
            {
                mBot.SpecialDisplay(mBot.value == value);
            }
        }

        public bool GetMJEnabled()
        {
            // True only when all six slots exist and at least one of them is active and enabled; a
            // group missing any slot always reports false.
            if (mLeftTip && mRightTip && mLeft && mRight && mTop && mBot)
            {
                if (mLeftTip.isActiveAndEnabled || mRightTip.isActiveAndEnabled || mLeft.isActiveAndEnabled ||
                    mRight.isActiveAndEnabled ||
                    mTop.isActiveAndEnabled || mBot.isActiveAndEnabled)
                {
                    return true;
                }
                else
                {
                    return false;
                }              
            }
            else
            {
                return false;
            }
        }

        public void BuGang(byte value)
        {
            // Writes and shows the top slot only; mValues, and so value, keep the bytes from the
            // last SetValue.
            mTop.SetValue(value);
        }

        public void QiangGang()
        {
            // Hide sets top's byte to 0, deactivates it and hides its direction flag.
            mTop.Hide();
        }
    }
}
