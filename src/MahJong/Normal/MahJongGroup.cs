/*
 * Handles a set of up to six child tiles, each found by name, and lays a list of tile values onto
 * them. Init must run first: it attaches a MahJong component to the children named leftTip,
 * rightTip, left, right, top and bot, then hides them. SetValue maps value indices to slots
 * according to the direction and then keeps the values sorted. SpecialDisplay dims the tiles that
 * match a value, and BuGang writes a value onto top.
 */
using System;
using UnityEngine;

namespace MahJong.Normal
{
    public class MahJongGroup : MonoBehaviour
    {
        protected MahJong mLeftTip, mRightTip, mLeft, mRight, mTop, mBot;

        protected byte[] mValues;
        /// <summary>
        /// Returns 0 before any SetValue; afterwards it is the smallest stored byte, because
        /// mValues is sorted.
        /// </summary>
        public byte value { get { if (mValues == null) return 0;  return mValues[0] ; } }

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

        protected MahJong GetMahJong(string name)
        {
            Transform t = transform.Find(name);
            if (!t) return null;
            // A new component is added on every call rather than reusing an existing one, so Init
            // should run once per group.
            return t.gameObject.AddComponent<MahJong>();
        }

        public virtual void Reset()
        {
            if (mLeftTip) mLeftTip.gameObject.SetActive(false);
            if (mRightTip) mRightTip.gameObject.SetActive(false);
            if (mLeft) mLeft.gameObject.SetActive(false);
            if (mRight) mRight.gameObject.SetActive(false);
            if (mTop) mTop.gameObject.SetActive(false);
            if (mBot) mBot.gameObject.SetActive(false);
        }

        public virtual void SetValue(GroupDirection dir, params byte[] value)
        {
            if (!gameObject.activeSelf) gameObject.SetActive(true);
            // Index 1 always goes to bot and index 3 to top. For three values [a,b,c] with ToLeft,
            // leftTip=a, bot=b and right=c; top is skipped because index 3 is out of range.
            switch (dir)
            {
                case GroupDirection.ToLeft:
                    this.SetValue(mLeftTip, value, 0);
                    this.SetValue(mRight, value, 2);
                    break;
                case GroupDirection.ToRight:
                    this.SetValue(mLeft, value, 2);
                    this.SetValue(mRightTip, value, 0);
                    break;
                case GroupDirection.ToTop:
                    this.SetValue(mLeft, value, 0);
                    this.SetValue(mRight, value, 2);
                    break;
                default:
                    this.SetValue(mLeft, value, 0);
                    this.SetValue(mRight, value, 2);
                    break;
            }

            this.SetValue(mBot, value, 1);
            this.SetValue(mTop, value, 3);

            mValues = value;
            // The array is sorted in place after display, so slot order is unaffected. A caller
            // who passed an explicit array sees it reordered.
            Array.Sort(mValues);
        }

        private void SetValue(MahJong mj, byte[] value, int index)
        {
            if (mj)
            {
                // Slots without a value keep their previous state; they are not hidden.
                if (index >= value.Length) return;
                mj.SetValue(value[index]);
            }
        }

        public void SpecialDisplay(byte value)
        {
            if(mLeftTip) mLeftTip.SpecialDisplay(mLeftTip.value == value);
            if (mRightTip) mRightTip.SpecialDisplay(mRightTip.value == value);
            if (mLeft) mLeft.SpecialDisplay(mLeft.value == value);
            if (mRight) mRight.SpecialDisplay(mRight.value == value);
            if (mTop) mTop.SpecialDisplay(mTop.value == value);
            if (mBot) mBot.SpecialDisplay(mBot.value == value);
        }

        public void BuGang(byte value)
        {
            // Also activates the top tile; mTop must exist.
            mTop.SetValue(value);
        }
    }
}
