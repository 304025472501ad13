/*
 * Handles clicks and drags on the hand's tile objects through NGUI's UIEventListener. A first
 * click lifts a tile, and a second click on the same tile plays it by hiding it. A click on the
 * shade or on another tile drops the lift. A drag that ends far enough from its start also plays
 * the tile. mLastOptCard holds the one lifted tile that these handlers share.
 */
using UnityEngine;

namespace HZMahJong
{
    namespace Game
    {
        public class MahJongCtrl : MonoBehaviour
        {
            public static float cardOptedDis = 60f;
            public static float cardDragDis = 100f;
            public GameObject[] cards;      // 13张手牌
            public GameObject shade;
            private MahJong mLastOptCard;   // 最后操作的牌
            private Vector3 mPressStartPos = Vector3.zero;
            private Vector3 mDragDelta = Vector3.zero;

            /// <summary>
            /// Every entry in cards needs a MahJong component, since each handler fetches one from
            /// the object it receives.
            /// </summary>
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

            private void OnCardClick(GameObject go)
            {
                MahJong card = go.GetComponent<MahJong>();
                if (mLastOptCard == card)
                {
                    PutCard(card);
                    card.OptStatus(false);
                    mLastOptCard = null;
                }
                else
                {
                    // The new tile is lifted before the old one is lowered; OptStatus(false) moves
                    // only the old tile back to its start position.
                    OnSelected(go);
                    if (mLastOptCard)
                    {
                        mLastOptCard.OptStatus(false);
                    }
                    mLastOptCard = card;
                }
            }

            private void OnDragStart(GameObject go)
            {

                MahJong card = go.GetComponent<MahJong>();

                if (mLastOptCard)
                {
                    mLastOptCard.OptStatus(false);
                }
                // Dragging clears any selection, so a drag never leaves a lifted tile behind.
                mLastOptCard = null;

                card.OptStatus(true);

                mPressStartPos = go.transform.localPosition;

            }

            private void OnDragEnd(GameObject go)
            {
                MahJong card = go.GetComponent<MahJong>();
                float dis = Vector3.Distance(mPressStartPos, go.transform.localPosition);
                // A tile moved 120 units from where the drag began exceeds cardDragDis of 100 and
                // is played; at 80 it stays, and OptStatus(false) returns it to its start position
                // either way.
                if (dis > cardDragDis)
                {
                    PutCard(card);
                }

                card.OptStatus(false);
            }

            private void OnCardDrag(GameObject go, Vector2 delta)
            {
                mDragDelta = delta;
                // The 2D delta is widened to a Vector3 with z set to 0, so the tile follows the
                // pointer in its local plane.
                go.transform.localPosition += mDragDelta;
            }

            private void OnShadeClick(GameObject go)
            {
                if (mLastOptCard)
                {
                    mLastOptCard.OptStatus(false);
                    mLastOptCard = null;
                }
            }

            private void OnSelected(GameObject go)
            {
                Vector3 touchPos = new Vector3(go.transform.localPosition.x, cardOptedDis, go.transform.localPosition.z);
                go.transform.localPosition = touchPos;
            }

            private void PutCard(MahJong mj)
            {
                mj.gameObject.SetActive(false);
            }

        }
    }
}
