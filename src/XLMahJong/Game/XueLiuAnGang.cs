/*
 * Shows a concealed kong as a group of four tiles plus a fifth slot, "top2". SetValue shows left,
 * bot, right and top and keeps only the first value. Display then hides top and shows that kept
 * value on top2 instead. isUsed and isDisplay record those two steps, and Reset clears both.
 */
using UnityEngine;

namespace XLMahJong.Game
{
	public class XueLiuAnGang : XueLiuMahJongGroup {
		
		/// <summary>
		/// This is found and given a tile component on first access. If there is no "top2" child it
		/// stays null, so each later access searches again.
		/// </summary>
		XueLiuMahJong _top2 ;
		XueLiuMahJong top2{
			get{
				if(!_top2)
				{
					_top2 = GetMahJong("top2") ;
				}
				return _top2 ;
			}
		}
		
		private byte mValue ;
		public  bool isUsed ;
		public  bool isDisplay ;
		
		public override void Reset ()
		{
			if(mLeft)
				mLeft.gameObject.SetActive(false) ;
			if(mRight)
				mRight.gameObject.SetActive(false) ;
			if(mBot)
				mBot.gameObject.SetActive(false) ;
			if(mTop)
				mTop.gameObject.SetActive(false) ;
			if(top2)
				top2.gameObject.SetActive(false) ;
			
			isUsed = false ;
			isDisplay = false ;
		}
		
		public override void SetValue (GroupDirection dir, params byte[] value)
		{
			if(!gameObject.activeSelf)
				gameObject.SetActive(true) ;

			isUsed = true ;
			isDisplay = false ;
			
			//特殊处理
			mValue = value[0] ;
			// Only value[0] is kept, so an empty array throws above. These four tiles are shown
			// without being given new values here.
			mLeft.gameObject.SetActive(true) ;
			mBot.gameObject.SetActive(true) ;
			mRight.gameObject.SetActive(true) ;
			mTop.gameObject.SetActive(true) ;

			if(top2)
				top2.gameObject.SetActive(false) ;
		}
		
		//自己暗杠只显示三张，碰其他玩家杠牌时显示四张
		public void Display()
		{
			isDisplay = true ;
			mTop.gameObject.SetActive(false) ;
			if(top2)
				top2.SetValue(mValue) ;
		}
		
	}
}
