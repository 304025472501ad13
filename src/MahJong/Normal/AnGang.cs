/*
 * Manages a group of four tiles plus a separate "top2" tile. SetValue shows left, bot, right and
 * top whatever the direction, and remembers only the first value. Display later hides top and
 * writes that value onto top2. isUsed and isDisplay record whether the group is occupied and
 * whether Display has run.
 */
using UnityEngine;

namespace MahJong.Normal
{
    public class AnGang : MahJongGroup
    {
        private MahJong _top2;

        private MahJong top2 {
            get
            {
                if (!_top2)
                {
                    // GetMahJong adds a new MahJong component each time it is called, so this
                    // caches the result; if "top2" is missing it is retried on every access.
                    _top2 = GetMahJong("top2");
                }

                return _top2;
            }
        }
        private byte mValue;

        public bool isUsed;
        public bool isDisplay = false;

        public override void Reset()
        {
            if (mLeft) mLeft.gameObject.SetActive(false);
            if (mRight) mRight.gameObject.SetActive(false);
            if (mBot) mBot.gameObject.SetActive(false);
            if (mTop) mTop.gameObject.SetActive(false);
            if (top2) top2.gameObject.SetActive(false);
            isUsed = false;
            isDisplay = false;
        }

        public override void SetValue(GroupDirection dir, params byte[] value)
        {
            if (!gameObject.activeSelf) this.gameObject.SetActive(true);
            isUsed = true;
            isDisplay = false;
            // Only value[0] is stored, and an empty array throws here. The four tiles are only
            // activated, not given values.
            mValue = value[0];
            mLeft.gameObject.SetActive(true);
            mBot.gameObject.SetActive(true);
            mRight.gameObject.SetActive(true);
            mTop.gameObject.SetActive(true);
            if (top2) top2.gameObject.SetActive(false);
        }

        public void Display()
        {
            isDisplay = true;
            mTop.gameObject.SetActive(false);
            if (top2) top2.SetValue(mValue);
        }
    }
}
