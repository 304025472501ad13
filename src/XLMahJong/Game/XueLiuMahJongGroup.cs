/*
 * Holds a meld of up to six named tile slots. Init finds the slots and attaches a tile component
 * to each, and it must run first because every slot starts out null. SetValue places values by
 * index, points an arrow on one slot and keeps the sorted values for the value getter. Reset hides
 * every slot and clears their arrows. SpecialDisplay highlights the slots that match a value,
 * while BuGang and QiangGang show or hide the top slot.
 */
using UnityEngine;
using System ;

namespace XLMahJong.Game
{
	public class XueLiuMahJongGroup : MonoBehaviour {
		
		protected byte[] mValues ;
		public byte value{
			get{
				if(mValues == null) return 0 ;
				// SetValue sorts mValues, so this is the smallest value; for example, {5, 3, 3}
				// gives 3.
				return mValues[0] ;
			}
		}
		
		protected XueLiuMahJong mLeftTip ;
		protected XueLiuMahJong mRightTip ;
		protected XueLiuMahJong mLeft ;
		protected XueLiuMahJong mRight ;
		protected XueLiuMahJong mTop ;
		protected XueLiuMahJong mBot ;
		
		public void Init()
		{
			mLeftTip = GetMahJong("leftTip") ;
			mRightTip = GetMahJong("rightTip") ;
			mLeft = GetMahJong("left") ;
			mRight = GetMahJong("right") ;
			mTop = GetMahJong("top") ;
			mBot = GetMahJong("bot") ;
			
			Reset() ;
		}
		
		protected XueLiuMahJong GetMahJong(string name)
		{
			Transform t = transform.Find(name) ;
			if(!t) return null ;
			
			// Returns null when the child is missing, which is why callers test each slot before
			// use.
			return t.gameObject.AddComponent<XueLiuMahJong>() ;
		}
		
		public virtual void Reset()
		{
			if(mLeftTip)
				mLeftTip.gameObject.SetActive(false) ;
			
			if(mRightTip)
				mRightTip.gameObject.SetActive(false) ;
			
			if(mLeft)
				mLeft.gameObject.SetActive(false) ;
			
			if(mRight)
				mRight.gameObject.SetActive(false) ;
			
			if(mTop)	
				mTop.gameObject.SetActive(false) ;
			
			if(mBot)
				mBot.gameObject.SetActive(false) ;
			// Clears arrows left from a previous direction animation; a tile that was not found is
			// skipped.
			ResetArrow();
		}

		
		//做转圈动画
		public virtual void SetValue (GroupDirection dir, params byte[] value)
		{
			if(!gameObject.activeSelf)
				gameObject.SetActive(true) ;
			
			switch(dir){
			case GroupDirection.ToLeft:
				SetArrow(GroupDirection.ToLeft, mLeft);
				break;
			case GroupDirection.ToRight:
				SetArrow(GroupDirection.ToRight, mRight);
				break;
			case GroupDirection.ToTop:
				// ToTop and None both act on the bot slot, and None hides its arrow.
				SetArrow(GroupDirection.ToTop, mBot);
				break;
			case GroupDirection.None:
				SetArrow(GroupDirection.None, mBot);
				break;
			}
			// Values go to slots by index: left 0, bot 1, right 2, top 3. With three values, left,
			// bot and right are filled and top is left as it was.
			SetValue(mLeft, value, 0) ;
			SetValue(mRight, value, 2);
			SetValue(mBot, value, 1);
			SetValue(mTop, value, 3);
			
			mValues = value ;
			// The slots are filled before this sort, so they keep the caller's order. An array
			// passed directly, rather than as separate arguments, is sorted in place for the
			// caller too.
			Array.Sort<byte>(mValues) ;
		}
		private void SetValue(XueLiuMahJong mj, byte[] value, int index)
		{
			if(mj)
			{
				if(index >= value.Length) return ;
				mj.SetValue(value[index]) ;
			}
		}

		//解决动画遗留
		private void ResetArrow(){
			SetArrow(GroupDirection.None, mTop);
			SetArrow(GroupDirection.None, mBot);
			SetArrow(GroupDirection.None, mLeft);
			SetArrow(GroupDirection.None, mRight);
		}
		
		private void SetArrow(GroupDirection dir, XueLiuMahJong mj){
			if(mj)
			{
				switch(dir){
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
		
		//特殊显示
		public void SpecialDisplay(byte value)
		{
			if(mLeftTip)
				mLeftTip.SpecialDisplay(mLeftTip.value == value) ;
			
			if(mRightTip)
				mRightTip.SpecialDisplay(mRightTip.value == value) ;
			
			if(mLeft)
				mLeft.SpecialDisplay(mLeft.value == value) ;
			
			if(mRight)
				mRight.SpecialDisplay(mRight.value == value) ;
			
			if(mTop)
				mTop.SpecialDisplay(mTop.value == value) ;
			
			if(mBot)
				mBot.SpecialDisplay(mBot.value == value) ;
		}
		
		public bool GetMJEnabled()
		{
			// Returns true only when all six slots exist and at least one is active. If any slot
			// is missing the result is false, even when others are shown.
			if(mLeftTip && mRightTip && mLeft && mRight && mTop && mBot)
			{
				if(mLeftTip.isActiveAndEnabled || mRightTip.isActiveAndEnabled || mLeft.isActiveAndEnabled || mRight.isActiveAndEnabled || mTop.isActiveAndEnabled || mBot.isActiveAndEnabled)
				{
					return true ;
				}
				else
				{
					return false ;
				}
			}
			return false ;
		}

		//添加补杠标记
		public void BuGang(byte value){
			// mTop must exist here. SetValue also makes it active again.
			mTop.SetValue(value);
		}

		//抢杠
		public void QiangGang(){
			mTop.Hide();
		}
	}
}
