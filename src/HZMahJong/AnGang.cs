/*
 * Shows a concealed gang as a tile group. SetValue activates the group's tiles and stores the gang
 * value while keeping the extra top2 tile hidden. Display later hides the fourth item and puts the
 * stored value on top2. Reset hides them again and clears both flags, so one group is reused by
 * calling Reset, then SetValue, then Display.
 */
using HZMahJong;
using UnityEngine;

namespace HZMahJong
{
    namespace Game
    {
        public class AnGang : MahJongGroup
        {
            private MahJong _top2;                  // 上面那张牌


            /// <summary>
            /// Looked up lazily from the child named top2; the cache is filled only when that child
            /// exists, so a missing child is searched for again on each access.
            /// </summary>
            private MahJong top2
            {
                get
                {
                    if (!_top2)
                        _top2 = GetMahJong("top2");
                    return _top2;
                }
            }

            private byte mValue;
            public bool isUsed;     // 是否被使用
            public bool isDisplay;  // 是否显示

            public override void Reset()
            {
                for (int i = 0; i < mItems.Length; i++)
                {
                    if (mItems[i])
                        mItems[i].Hide();
                }
                if (top2)
                    top2.gameObject.SetActive(false);
                isUsed = false;
                isDisplay = false;
            }

            // value[0] 为杠的牌的值
            public override void SetValue(GroupDirection dir, params byte[] value)
            {
                if (!gameObject.activeSelf)
                    gameObject.SetActive(true);
                isUsed = true;
                isDisplay = false;
                mValue = value[0];
                for (int i = 0; i < mItems.Length; i++)
                {
                    if (mItems[i])
                        mItems[i].gameObject.SetActive(true);
                }
                if (top2)
                    top2.gameObject.SetActive(false);
            }

            public void Display()
            {
                isDisplay = true;
                // Display relies on SetValue having run first, because it reads mValue and needs
                // the fourth item in mItems.
                mItems[3].gameObject.SetActive(false);
                if (top2)
                    top2.SetValue(mValue, false);
            }

        }
    }
}
