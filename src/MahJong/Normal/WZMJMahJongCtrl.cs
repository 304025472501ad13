/*
 * Turns clicks and drags on the hand tile objects into tile selection and play, passing results to
 * Lua callbacks. One click raises a tile and notifies onSelected. A second click on the same tile,
 * or a drag farther than cardDragDis, plays it through onPutCard. Clicking the shade drops the
 * selection and reports onSelectedOver. mLastOptCard is the single selected tile shared by all
 * handlers.
 */
using UnityEngine;
using LuaInterface;
using LuaFramework;

namespace MahJong.Normal
{
    public class WZMJMahJongCtrl : MonoBehaviour
    {
        public GameObject[] cards;
        public GameObject shade;

        private MahJong mLastOptCard;

        private Vector3 mPressStartPos = Vector3.zero;
        private Vector3 mDragDelta = Vector3.zero;

        public LuaFunction onSelectedOver;
        public LuaFunction onSelected;
        public LuaFunction onPutCard;

        /// <summary>
        /// 牌被选中后 会往上跳舞多少高度
        /// </summary>
        public static float cardOptedDis = 60f;
        /// <summary>
        /// 牌拖动多远时 算出牌
        /// </summary>
        public static float cardDragDis = 100f;

        private void Awake()
        {
            for (int i = 0; i < cards.Length; i++)
            {
                // Every tile object in cards gets the same four handlers; the handlers read the
                // MahJong component from the object they receive.
                UIEventListener.Get(cards[i]).onClick = OnCardClick;
                UIEventListener.Get(cards[i]).onDrag = OnCardDrag;
                UIEventListener.Get(cards[i]).onDragStart = OnDragStart;
                UIEventListener.Get(cards[i]).onDragEnd = OnDragEnd;
            }
            UIEventListener.Get(shade).onClick = OnShadeClick;
        }

        /// <summary>
        /// 当牌被点击时触发
        /// </summary>
        /// <param name="go"></param>
        private void OnCardClick(GameObject go)
        {
            MahJong mj = go.GetComponent<MahJong>();
            // A second click on the already selected tile plays it and clears the selection.
            if (mLastOptCard == mj)
            {
                PutCard(mj);
                mj.OptStatus(false);
                mLastOptCard = null;
            }
            else
            {
                OnSelected(go, mj.value);
                if (mLastOptCard)
                {
                    mLastOptCard.OptStatus(false);
                }
                mLastOptCard = mj;
            }
        }

        private void OnDragStart(GameObject go)
        {
            MahJong mj = go.GetComponent<MahJong>();
            //测试发现 有时会拖动 但不会触发onclick事件 故需要在push这里也额外的重置 mlastoptcard
            //原逻辑 当第一个牌的scale因为drag 变大时  第二个牌的onclick事件有时不会触发
            if (mLastOptCard)
            {
                mLastOptCard.OptStatus(false);
            }
            mLastOptCard = null;
            mj.OptStatus(true);
            // The local position at drag start is kept so OnDragEnd can measure how far the tile
            // moved.
            mPressStartPos = go.transform.localPosition;
        }

        private void OnDragEnd(GameObject go)
        {
            MahJong mj = go.GetComponent<MahJong>();
            float dis = Vector3.Distance(mPressStartPos, go.transform.localPosition);//calc dis
            // Distance is measured in local units, e.g. a tile dragged 120 units exceeds
            // cardDragDis of 100 and is played; the tile is not moved back here.
            if (dis > WZMJMahJongCtrl.cardDragDis) PutCard(mj);
            mj.OptStatus(false);
        }

        private void OnCardDrag(GameObject go, Vector2 delta)
        {
            mDragDelta = delta;
            // The 2D delta is added to the local position with z unchanged.
            go.transform.localPosition += mDragDelta;
        }

        /// <summary>
        /// 点击遮罩时及恢复card(被选中的牌) 设置为原有状态
        /// </summary>
        /// <param name="go"></param>
        private void OnShadeClick(GameObject go)
        {
            if (mLastOptCard)
            {
                mLastOptCard.OptStatus(false);
                if (onSelectedOver != null)
                {
                    onSelectedOver.Call(mLastOptCard.gameObject, mLastOptCard.value);
                }
                mLastOptCard = null;
            }
        }

        private void OnSelected(GameObject go,byte value)
        {
            // Sets the local y to cardOptedDis as an absolute height, not as an offset from the
            // current y.
            go.transform.localPosition = new Vector3(go.transform.localPosition.x, cardOptedDis, go.transform.localPosition.z);
            if (onSelected != null)
            {
                onSelected.Call(go, value);
            }
        }

        private void PutCard(MahJong mj)
        {
            if (onPutCard != null)
            {
                onPutCard.Call(mj.gameObject, mj.value);
            }
        }
    }
}
