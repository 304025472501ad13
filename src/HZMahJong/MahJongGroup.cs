/*
 * Base class for a meld's tile display. Init binds up to five child tiles named left, bot, right,
 * top and top2 and hides them. SetValue fills them from a sorted list of values. Init must run
 * before Reset or SetValue, because both index mItems.
 */
using System;
using UnityEngine;

namespace HZMahJong
{
    namespace Game
    {
        public class MahJongGroup : MonoBehaviour
        {
            protected MahJong[] mItems;
            protected byte[] mValues;
            private byte mOperated;


            public byte value
            {
                get
                {
                    // Before the first SetValue there are no values and 0 is returned; after it,
                    // this is the lowest value, since mValues is sorted.
                    if (mValues == null)
                        return 0;
                    return mValues[0];
                }
            }

            public void Init()
            {
                mItems = new MahJong[] { GetMahJong("left"), GetMahJong("bot"), GetMahJong("right"), GetMahJong("top"), GetMahJong("top2") };
                Reset();
            }

            protected MahJong GetMahJong(string name)
            {
                Transform trans = transform.Find(name);
                if (!trans)
                    return null;
                return trans.gameObject.AddComponent<MahJong>();
            }

            public virtual void Reset()
            {
                for (int i = 0; i < mItems.Length; i++)
                {
                    if (mItems[i])
                        mItems[i].Hide();
                }
            }

            public virtual void SetValue(GroupDirection dir, params byte[] value)
            {
                if (!gameObject.activeSelf)
                    gameObject.SetActive(true);
                // The operated tile is read before sorting, because Array.Sort reorders the params
                // array in place.
                mOperated = value[0];
                mValues = value;
                Array.Sort(mValues);
                bool flag = false;
                bool isGang = mValues.Length == 4;
                for (int i = 0; i < mValues.Length; i++)
                {
                    mItems[i].SetValue(mValues[i], false);
                    if (!isGang)
                    {
                        // Only the first sorted item equal to the operated tile is marked: for
                        // 5,3,5 the sorted list is 3,5,5, and only index 1 gets true.
                        mItems[i].SetDirection(mValues[i] == mOperated && !flag, dir);
                        flag = mValues[i] == mOperated;
                    }

                }
                if (isGang)
                    mItems[3].SetDirection(true, dir);
            }

            public void SetValue(int dir, params byte[] value)
            {
                SetValue((GroupDirection)dir, value);
            }

            public void BuGang(byte value)
            {
                mItems[3].SetValue(value, false);
            }

        }
    }
}
