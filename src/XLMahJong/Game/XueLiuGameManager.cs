/*
 * Fills a pool with 136 cards, shuffles it and hands cards out from the front. TakeCard removes
 * what it returns, so the pool only shrinks until the next Deal.
 */
using System.Collections.Generic;

using UnityEngine ;

namespace XLMahJong.Game
{
	public class XueLiuGameManager : MonoBehaviour {

		//麻将池
		List<int> mCardPool = new List<int>() ;

		public void Deal()
		{
			//一开始加载全部麻将牌
			
			//清空之前数据
			mCardPool.Clear() ;
			
			//请1-34 4个4个 添加到池子里
			for(int i=1;i<35;i++)
			{
				// Values run from 1 to 34 with four copies each, which gives 34 × 4 = 136 entries.
				for(int j=0;j<4;j++)
				{
					mCardPool.Add(i) ;
				}
			}
			
			//洗牌 等下分发
			Disorganize(3) ;
			
		}
		
		//洗牌
		public void Disorganize(int num)
		{
			int temp = 0 ;
			
			int index = 0 ;
			for(int i=0;i<num;i++)
			{
				for(int j=0;j<mCardPool.Count;j++)
				{
					// The int overload of Random.Range excludes its upper bound, so index is
					// always a valid position. Each pass swaps every slot j with one chosen at
					// random.
					index = Random.Range(0, mCardPool.Count) ;
					temp = mCardPool[j] ;
					mCardPool[j] = mCardPool[index] ;
					mCardPool[index] = temp ;
				}
			}
		}
		
		//抓取len个麻将卡
		public int[] TakeCard(int len)
		{
			//能抓取不
			if(len > mCardPool.Count) return null ;
			
			//从不影响本身的情况下 获取最上面的len个
			int[] ary = mCardPool.GetRange(0, len).ToArray() ;
			// For example, TakeCard(13) on a fresh deal leaves 123 cards.
			mCardPool.RemoveRange(0, len) ;
			
			return ary ;
		}
		
		public int TakeCard()
		{
			int[] ary = TakeCard(1) ;
			// 0 stands for an empty pool and can't be mistaken for a card, because card values
			// start at 1.
			if(ary == null || ary.Length == 0)
				return 0 ;
			return ary[0] ;
		}

	}
}
