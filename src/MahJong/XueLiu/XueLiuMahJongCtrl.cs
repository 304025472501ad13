/*
 * Turns NGUI clicks and drags on the hand's card objects into play actions reported to a Lua
 * manager, which is chosen by whether the scene name contains "XueLiuMJ". A first click raises a
 * card and reports the selection, a second click on the same card tries to play it, and a click on
 * the shade cancels the selection. Dragging a card farther than cardDragDis also tries to play it.
 * mLastOptCard holds the one selected card and is shared by all of these handlers.
 */
using System;
using System.Linq;
using LuaFramework;
using Jalnetix;
using UnityEngine;

namespace MahJong.XueLiu
{
    public class XueLiuMahJongCtrl : MonoBehaviour
    {
        public GameObject[] cards;
        public GameObject shade;
        /// <summary>
        /// Static, so every controller shares these: the local y a selected card is raised to, and
        /// the distance a drag must exceed to play the card.
        /// </summary>
        public static float cardOptedDis = 60;
        public static float cardDragDis = 100;
        private XueLiuMahJong mLastOptCard;
        /// <summary>
        /// Local position at drag start, compared with the drop position in OnDragEnd.
        /// </summary>
        private Vector3 mPressStartPos = Vector3.zero;
        private Vector3 mDragDelta = Vector3.zero;

        void Awake()
        {
            for (int i = 0; i < cards.Length; i++)
            {
                UIEventListener.Get(cards[i]).onClick = OnCardClick;
                UIEventListener.Get(cards[i]).onDrag = OnCardDrag;
                UIEventListener.Get(cards[i]).onDragStart = OnDragStart;
                UIEventListener.Get(cards[i]).onDragEnd = OnDragEnd;
            }
            UIEventListener.Get(shade).onClick = OnShadeClick;
        }

        /// <summary>
        /// 被点击
        /// </summary>
        /// <param name="go"></param>
        void OnCardClick(GameObject go)
        {
            XueLiuMahJong card = go.GetComponent<XueLiuMahJong>();
            // Clicking the selected card again tries to play it, then drops it back and clears the
            // selection.
            if (mLastOptCard== card)
            {
                 PutCard(card);
                 card.OptStatus(false);
                 mLastOptCard = null;
            }
            else
            {
                // The new card is raised and reported before the old one is lowered, so at most
                // one card stays raised.
                OnSelected(go, card.value);
                if (mLastOptCard)
                {
                    mLastOptCard.OptStatus(false);
                }

                mLastOptCard = card;
            }
        }

        void OnDragStart(GameObject go)
        {
            XueLiuMahJong card = go.GetComponent<XueLiuMahJong>();
            // Dragging cancels any selection. If the dragged card was the selected one,
            // OptStatus(false) puts it back first, so the start position recorded below is its
            // resting place.
            if (mLastOptCard)
            {
                mLastOptCard.OptStatus(false);
            }
            mLastOptCard = null;
            card.OptStatus(true);
            mPressStartPos = go.transform.localPosition;
        }

        void OnDragEnd(GameObject go)
        {
            XueLiuMahJong card = go.GetComponent<XueLiuMahJong>();
            var dis = Vector3.Distance(mPressStartPos, go.transform.localPosition);
            // For example, a card dragged 120 units from its start is played and one dragged 80 is
            // not; either way OptStatus(false) then returns it to its start position.
            if (dis > cardDragDis)
            {
                PutCard(card);
            }
            card.OptStatus(false);
        }

        void OnCardDrag(GameObject go, Vector2 delta)
        {
            mDragDelta = delta;
            // The 2D delta becomes a Vector3 with z = 0 and is added to the local position.
            go.transform.localPosition += mDragDelta;
        }

        void OnShadeClick(GameObject go)
        {
            if (mLastOptCard)
            {
                mLastOptCard.OptStatus(false);
                string mgrName = SceneManager.currenSceneName.Contains("XueLiuMJ") ? "XueLiuMJManager" : "XueZhanMJManager";
                Util.CallMethod(mgrName, "OnSelectedCardOver", mLastOptCard.gameObject, mLastOptCard.value);
                mLastOptCard = null;
            }
        }

        void OnSelected(GameObject go, byte value)
        {
            var position = new Vector3(go.transform.localPosition.x, cardOptedDis, go.transform.localPosition.z);
            go.transform.localPosition = position;
            string mgrName = SceneManager.currenSceneName.Contains("XueLiuMJ") ? "XueLiuMJManager" : "XueZhanMJManager";
            Util.CallMethod(mgrName, "OnSelectedCard", go , value);
        }

        void PutCard(XueLiuMahJong mj)
        {
            string mgrName = SceneManager.currenSceneName.Contains("XueLiuMJ") ? "XueLiuMJManager" : "XueZhanMJManager";
            // CallMethod returns an object array whose first element is read as the manager's bool
            // reply; the card is hidden only when the play is accepted.
            var result = (bool)Util.CallMethod(mgrName, "PutCard", mj.value)[0];
            if (result)
            {
                mj.gameObject.SetActive(false);
            }
        }
    }
}
