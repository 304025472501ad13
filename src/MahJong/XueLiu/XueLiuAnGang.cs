/*
 * Concealed-kong group for the XueLiu table. SetValue shows four tiles face down and remembers the
 * tile value. Display later hides the top tile and shows the value on top2, revealing the kong.
 * isUsed and isDisplay let callers find a used kong that has not yet been revealed.
 */
using UnityEngine;
using MahJong.Normal;

namespace MahJong.XueLiu
{
    public class XueLiuAnGang : XueLiuMahJongGroup
    {


        private XueLiuMahJong _top2;
        private byte mValue;
        private XueLiuMahJong top2
        {
            get
            {
                // top2 is looked up by name on first use and cached; if the lookup finds nothing,
                // callers skip it through the null checks.
                if (!_top2) _top2 = GetMahJong("top2");
                return _top2;
            }
        }

        /// <summary>
        /// 是否被使用过 即判断 暗杠已被消耗
        /// </summary>
        public bool isUsed;
        /// <summary>
        /// 是否已显示
        /// </summary>
        public bool isDisplay;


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
            if (!this.gameObject.activeSelf) this.gameObject.SetActive(true);
            isUsed = true;
            isDisplay = false;
            // Only the first value is stored; the four tiles are shown without per-tile values.
            mValue = value[0];
            mLeft.gameObject.SetActive(true);
            mBot.gameObject.SetActive(true);
            mRight.gameObject.SetActive(true);
            mTop.gameObject.SetActive(true);
            if(top2) top2.gameObject.SetActive(false);
        }

        public void Display()
        {
            isDisplay = true;
            mTop.gameObject.SetActive(false);
            // Revealing swaps the plain top tile for top2 carrying the stored value.
            if(top2) top2.SetValue(mValue);
        }
    }

}
