/*
 * Builds a 136-tile pool, shuffles it and deals tiles off its front. Deal must run before
 * TakeCard. The pool is the only state, and each take removes the tiles it returns.
 */
using HZMahJong;
using System.Collections.Generic;
using UnityEngine;


namespace HZMahJong
{
    namespace Game
    {
        public class GameManager : MonoBehaviour
        {
            List<int> mCardPool = new List<int>();
            public void Deal()
            {
                mCardPool.Clear();
                // Values 1 to 34 with four copies each give 136 entries, in order until shuffled.
                for (int i = 1; i < 35; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        mCardPool.Add(i);
                    }
                }
                Disorganize(3);
            }
            // 洗牌函数
            public void Disorganize(int num)
            {
                int temp = 0;
                int rand = 0;
                for (int n = 0; n < num; n++)
                {
                    for (int i = 0; i < mCardPool.Count; i++)
                    {
                        // Random.Range with int bounds excludes the upper bound, so rand can reach
                        // every index; each pass swaps every slot with a random one.
                        rand = Random.Range(0, mCardPool.Count);
                        temp = mCardPool[i];
                        mCardPool[i] = mCardPool[rand];
                        mCardPool[rand] = temp;
                    }
                }
            }
            public int[] TakeCard(int len)
            {
                if (len > mCardPool.Count)
                    return null;

                int[] card = mCardPool.GetRange(0, len).ToArray();
                mCardPool.RemoveRange(0, len);
                return card;
            }

            public int TakeCard()
            {
                int[] card = TakeCard(1);
                // Returns 0 when the pool is empty; Deal never adds 0, so 0 stands for no tile.
                if (card == null || card.Length == 0)
                    return 0;
                return card[0];
            }
        }
    }
}
