/*
 * Turns taps and drags on hand cards into calls to a Lua manager, chosen by whether the current
 * scene name contains "XueLiuMJ". A first click raises a card and reports the selection, and a
 * second click on the same card tries to play it. A drag that ends farther than cardDragDis from
 * its start also tries to play the card, and a click on the shade cancels the selection.
 * mLastOptCard is the state all handlers share.
 */
using System;
using UnityEngine;

namespace XLMahJong.Game{
	//triggered on player's operation
	public class XueLiuMahJongCtrl:MonoBehaviour
	{
		public GameObject[] cards;
		public GameObject shade;
		//last opted mj card
		private XueLiuMahJong mLastOptCard;

		//dis of up or down
		public static float cardOptedDis = 60;
		//dis to drag a card handling up. drag indicates card click
		public static float cardDragDis = 100;
		private Vector3 mPressStartPos = Vector3.zero;
		private Vector3 mDragDelta = Vector3.zero;

		/// <summary>
		/// cards and shade must be assigned before Awake runs, and every card gets the same four
		/// handlers.
		/// </summary>
		private void Awake(){
			for(int i = 0;i < cards.Length;i++){
				UIEventListener.Get(cards[i]).onClick = OnCardClick;
				UIEventListener.Get(cards[i]).onDrag = OnCardDrag;
				UIEventListener.Get(cards[i]).onDragStart = OnDragStart;
				UIEventListener.Get(cards[i]).onDragEnd = OnDragEnd;
			}
			UIEventListener.Get(shade).onClick = OnShadeClick;
        }

		private void OnCardClick(GameObject go){
			XueLiuMahJong card = go.GetComponent<XueLiuMahJong>();
			// A second click tries to play the card and clears the selection, whether or not the
			// play succeeds.
			if(this.mLastOptCard == card){
				PutCard(card);
				card.OptStatus(false);
				this.mLastOptCard = null;
				return;
			}
			//send opted event here. send Obj GameManager.
			OnSelected(go,card.value);
			if(this.mLastOptCard){
				this.mLastOptCard.OptStatus(false);
			}
			this.mLastOptCard = card;
		}

		private void OnDragStart(GameObject go){
			XueLiuMahJong card = go.GetComponent<XueLiuMahJong>();
			if(this.mLastOptCard){
				this.mLastOptCard.OptStatus(false);
			}
			this.mLastOptCard = null;
			card.OptStatus(true);
			// Dragging first drops any click selection, then records the start position that
			// OnDragEnd measures against.
			mPressStartPos = go.transform.localPosition;
		}
		private void OnDragEnd(GameObject go){
			XueLiuMahJong card = go.GetComponent<XueLiuMahJong>();

			// For example, a 120-unit drag passes the 100 threshold and plays the card, while an
			// 80-unit drag does not, and the card is not moved back.
			float dragDis = Vector3.Distance(mPressStartPos,go.transform.localPosition);
			if(dragDis > cardDragDis){
				PutCard(card);
            }
			card.OptStatus(false);
		}

		//drag operation
		private void OnCardDrag(GameObject go,Vector2 delta){
			this.mDragDelta = delta;
			// The Vector2 delta becomes a Vector3 with z of 0.
			go.transform.localPosition += this.mDragDelta;
		}

		private void OnShadeClick(GameObject go){
			if(this.mLastOptCard){
				this.mLastOptCard.OptStatus(false);
				string managerName = Jalnetix.SceneManager.currenSceneName.Contains("XueLiuMJ")?"XueLiuMJManager":"XueZhanMJManager";
				LuaFramework.Util.CallMethod(managerName,"OnSelectedCardOver",this.mLastOptCard.gameObject,this.mLastOptCard.value);
				this.mLastOptCard = null;
			}
		}

		private void OnSelected(GameObject go,byte value){
			// Raises the card by setting its local y to cardOptedDis and keeping x and z.
			Vector3 pos = new Vector3(go.transform.localPosition.x,cardOptedDis,go.transform.localPosition.z);
			go.transform.localPosition = pos;
			string managerName = Jalnetix.SceneManager.currenSceneName.Contains("XueLiuMJ")?"XueLiuMJManager":"XueZhanMJManager";
			LuaFramework.Util.CallMethod(managerName,"OnSelectedCard",go,value);
		}

		private void PutCard(XueLiuMahJong mj){
			string managerName = Jalnetix.SceneManager.currenSceneName.Contains("XueLiuMJ")?"XueLiuMJManager":"XueZhanMJManager";
			// The first Lua return value must be a bool, and the card is hidden only when it is
			// true.
			bool result = (bool)LuaFramework.Util.CallMethod(managerName,"PutCard",mj.value)[0];
			if(result){
				mj.gameObject.SetActive(false);
			}
		}
	}
}
