/*
 * Builds and shuffles a local tile wall and deals tiles from its front. Deal must be called first;
 * TakeCard then removes tiles so that each is dealt once.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MahJong.XueLiu
{
    public class XueLiuGameManager : MonoBehaviour
    {
        List<int> mCardPool = new List<int>();
        public void Deal()
        {
            mCardPool.Clear();
            // Tile values 1 to 34, four copies each, giving 136 entries.
            for (int i = 1; i < 35; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    mCardPool.Add(i);
                }
            }
            Disorganize(3);//洗乱牌库
        }

        /// <summary>
        /// 洗乱牌库
        /// </summary>
        /// <param name="num"></param>
        public void Disorganize(int num)
        {
            int value = 0;
            int rdm = 0;
            for (int j = 0; j < num; j++)
            {
                // Each pass swaps every position with a random index anywhere in the list; num
                // passes are run.
                for (int i = 0; i < mCardPool.Count; i++)
                {
                    rdm = UnityEngine.Random.Range(0, mCardPool.Count);
                    value = mCardPool[i];
                    mCardPool[i] = mCardPool[rdm];
                    mCardPool[rdm] = value;
                }
            }
        }

        /// <summary>
        /// 从牌库里取出几张牌
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public int[] TakeCard(int len)
        {
            // Returns null instead of a partial hand when fewer than len tiles remain.
            if (len > mCardPool.Count) return null;
            int[] ary = mCardPool.GetRange(0, len).ToArray();
            mCardPool.RemoveRange(0, len);
            return ary;
        }

        public int TakeCard()
        {
            int[] ary = TakeCard(1);
            // Returns 0 when the wall is empty.
            return ary == null || ary.Length == 0 ? 0 : ary[0];
        }
    }
}
