/*
 * Drives one seat's mahjong table display: hand slots, an alternate open-hand (mingpai) row, the
 * discard pool, meld groups and the centre played card, all looked up under one root Transform in
 * the constructor. The hand is tracked either as known tile values (SetValues, AddHandleValue) or
 * only as a tile count (SetHandleCount), and RefreshHandleCards redraws the active slot row from
 * whichever mode is current. Chi, peng and gang calls fill the next meld group through one shared
 * counter and take the used tiles out of the tracked hand. OutCard removes, sorts and redraws
 * before showing the played card. Discards and automatic plays are reported to the Lua side
 * through Util.CallMethod.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using LuaInterface;
using LuaFramework;
using System;
 
namespace MahJong.Normal
{
    public class MahJongHandler
    {

        /// <summary>
        /// mHandList is not a separate set of slots; it points at either mNormalHands or
        /// mMingHands, and SetMode swaps it.
        /// </summary>
        private MahJong[] mHandList, mNormalHands, mMingHands;
        private MahJong[] mPoolList;
        private AnGang[] mAnGangList;
        private MahJongGroup[] mGangList;
        private TweenPosition mPickTweener;

        private Vector3 mPutStartPos = Vector3.zero;
        private MahJong mPutCard;
        private TweenScale mPutCardTween;
        private MahJong mHuCard;
        
        /// <summary>
        /// Known hand values, used only while mAssignMode is SetValue; new draws are appended at
        /// the end.
        /// </summary>
        private List<MJValue> mHandValues = new List<MJValue>();
        private List<MJValue> mMingPaiValues = new List<MJValue>();
        /// <summary>
        /// mGroupIndex is one counter shared by mGangList and mAnGangList, so an angang after one
        /// peng lands in mAnGangList[1], not [0].
        /// </summary>
        private int mGroupIndex, mPoolIndex;
        private MahJongMode mMode;
        private AssignMode mAssignMode;
        private Transform mRoot, mMingpaiRoot;
        /// <summary>
        /// Tile count used instead of mHandValues while mAssignMode is SetCount, when the values in
        /// the hand are not known.
        /// </summary>
        private int mHandCount;

        public MahJongHandler(Transform root)
        {
            mNormalHands = GetChilds(root.Find("hand"), true);
            mMingpaiRoot = root.Find("mingpai");
            mMingHands = GetChilds(mMingpaiRoot, true);
            mPoolList = GetChilds(root.Find("pool"), false);
            mAnGangList = GetGroup<AnGang>(root.Find("angang"));
            mGangList = GetGroup<MahJongGroup>(root.Find("gang"));
            mPutCard = root.Find("put").gameObject.AddComponent<MahJong>();
            // The pick tween sits on the last normal-hand slot, the slot a drawn tile occupies; it
            // stays bound to the normal row even after SetMode switches to mingpai.
            mPickTweener = mNormalHands[mNormalHands.Length - 1].gameObject.GetComponent<TweenPosition>();
            mPutCard.gameObject.SetActive(false);
            mPutCardTween = mPutCard.GetComponent<TweenScale>();
            // Starts on the normal row; SetMode can later point it at the mingpai row.
            mHandList = mNormalHands;
            mRoot = root;
        }

        /// <summary>
        /// 牌的总数
        /// </summary>
        public static int cardTotal = 16;

        /// <summary>
        /// 数量
        /// </summary>
        public int count
        {
            get {
                // In value mode this is the number of known values, otherwise the stored count.
                return mAssignMode == AssignMode.SetValue ? mHandValues.Count : mHandCount;
            }
        }

        #region 重置数据
        /// <summary>
        /// Clears melds, pool visibility, the played card and the known hand values, but leaves
        /// mHandCount, mAssignMode and mMingPaiValues as they were.
        /// </summary>
        public void Reset()
        {
            mGroupIndex = 0;
            mPoolIndex = 0;
            mPutCard.Hide();
            mHandValues.Clear();
            ResetGroup(mAnGangList);
            ResetGroup(mGangList);
            // Only the row that matches the current mode is shown.
            SetCardsActive(mNormalHands, mMode == MahJongMode.Normal);
            SetCardsActive(mMingHands, mMode == MahJongMode.MingPai);
            SetCardsActive(mPoolList, false);
        }
        #endregion


        #region 准备手牌
        public void SetValues(byte[] values)
        {
            string s = string.Empty;
            for (int i = 0; i < values.Length; i++)
            {
                // Builds a debug string of the raw bytes for the log line below.
                s += values[i];
            }
            Debug.Log("***********" + s);
            mHandValues.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                // Entries of 0 and 0xff are skipped, so only real tiles enter the list; 0xff is
                // also the byte RefreshHandleCards writes into slots in count mode.
                if (values[i] == 0 || values[i] == 0xff) continue;
                mHandValues.Add(new MJValue(values[i]));
            }
            mAssignMode = AssignMode.SetValue;
        }

        public void SetHandle(byte[] values)
        {
            for (int i = 0; i < mHandList.Length; i++)
            {
                // Writes straight into the slots, bypassing mHandValues; values needs at least as
                // many entries as mHandList has slots.
                mHandList[i].SetValue(values[i]);
            }
        }

        /// <summary>
        /// 收到手牌数量不会全发
        /// </summary>
        /// <param name="count"></param>
        public void SetHandleCount(int count)
        {
            mHandCount = count;
            mAssignMode = AssignMode.SetCount;
        }

        /// <summary>
        /// 每当玩家摸牌时 加入一张牌
        /// </summary>
        /// <param name="value"></param>
        public void AddHandleValue(byte value)
        {
            // Appending keeps the drawn tile last, which SortHandleValues(false) relies on to
            // leave it in place.
            if (mAssignMode == AssignMode.SetValue)
                mHandValues.Add(new MJValue(value));
            else
            {
                this.mHandCount++;
            }
            if (mMode == MahJongMode.MingPai)
            {
                Debug.LogWarning(string.Format("{0} 添加手牌  value: {1}   mode:{2}", mRoot.name, value, mAssignMode));
            }
        }

        /// <summary>
        /// 当怼牌碰或杠时 要移除手牌中的牌
        /// </summary>
        /// <param name="values"></param>
        public void RemoveHandleValue(params byte[] values)
        {
            if (mAssignMode == AssignMode.SetValue)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Removes one matching instance per entry, so a repeated byte removes that
                    // many copies; values not found in the hand are ignored.
                    MJValue mj = mHandValues.Find((mjv) => { return mjv.value == values[i]; });
                    if (mj != null)
                        mHandValues.Remove(mj);
                }
            }
            else
            {
                // In count mode only the number of tiles is known, so the count drops by the
                // number of values given.
                mHandCount -= values.Length;
            }
            if (mMode == MahJongMode.MingPai)
            {
                Debug.LogWarning(string.Format("{0} 移除手牌  length: {1}   mode:{2}", mRoot.name, values.Length, mAssignMode));
            }
        }

        public void SortHandleValues(bool isAll)
        {
            if (mAssignMode == AssignMode.SetCount)
            {
                return;
            }
            // With isAll false the last entry, the freshly drawn tile, is kept out of the sort;
            // this form expects at least one value, since with none the count is -1 and List.Sort
            // throws.
            if (isAll) mHandValues.Sort();
            else mHandValues.Sort(0, mHandValues.Count - 1, null);
        }

        public byte[] GetBytes()
        {
            // Returns the known values in their current list order.
            byte[] byteArray = new byte[mHandValues.Count];
            for (int i = 0; i < mHandValues.Count; i++)
            {
                byteArray[i] = mHandValues[i].value;
            }
            return byteArray;
        }

        /// <summary>
        /// 重置手牌
        /// </summary>
        public void ResetAllHands()
        {
            // Only resets the active row, normal or mingpai.
            for (int i = 0; i < mHandList.Length; i++)
            {
                mHandList[i].Reset();
            }
        }

        /// <summary>
        /// 刷新手牌 服务器下发的牌也要改变手牌
        /// </summary>
        public void RefreshHandleCards()
        {
            int idx = 0;
            for (int i = 0; i < mHandList.Length; i++)
            {
                mHandList[i].Hide();
            }
            if (mAssignMode == AssignMode.SetValue)
            {
                // Tiles are right-aligned. When the count leaves remainder 2 modulo 3 (a hand
                // holding a just-drawn tile, e.g. 17) the last slot is filled; otherwise it stays
                // empty and filling starts one slot left, e.g. 16 values start at slot Length-2
                // and move leftwards.
                int ofs_idx = mHandValues.Count % 3 == 2 ? 1 : 2;
                // Values are copied from the end of the list, so if there are more values than
                // slots the earliest ones are the ones dropped.
                for (int i = mHandList.Length - ofs_idx, j = mHandValues.Count - 1; i >= 0 && j >= 0; i--, j--)
                {
                    mHandList[i].SetValue(mHandValues[j].value);
                    idx++;
                }
            }
            else
            {
                int ofs_idx = mHandCount % 3 == 2 ? 1 : 2;
                for (int i = mHandList.Length - ofs_idx, j = 0; i >= 0 && j < this.mHandCount; i--, j++)
                {
                    // Values are not known in count mode, so every occupied slot gets 0xff.
                    mHandList[i].SetValue(0xff);
                }
            }
            if (mMode == MahJongMode.MingPai)
            {
                Debug.LogWarning(string.Format("{0} 刷新手牌  length: {1}   mode:{2}  paishu:{3}", mRoot.name, mHandValues.Count, mAssignMode, idx));
            }
            string s = string.Empty;
            for (int i = 0; i < mHandList.Length; i++)
            {
                s += "  " + mHandList[i].value;
            }
        }

        /// <summary>
        /// 获取所有子节点的组件 这里主要是麻将牌
        /// </summary>
        /// <returns></returns>
        private MahJong[] GetChilds(Transform trans, bool active)
        {
            // Returns null for a node without children, so callers must handle a null array, as
            // SetCardsActive does.
            if (trans.childCount == 0) return null;
            trans.gameObject.SetActive(true);
            MahJong[] ary = new MahJong[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                MahJong mj = trans.GetChild(i).gameObject.GetComponent<MahJong>();
                // Reuses an existing MahJong component and adds one only when missing.
                if (!mj) mj = trans.GetChild(i).gameObject.AddComponent<MahJong>();
                ary[i] = mj;
                if (mj.gameObject.activeSelf != active)
                    mj.gameObject.SetActive(active);
            }
            return ary;
        }

        /// <summary>
        /// 这里会把麻将牌暂时无视
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="trans"></param>
        /// <returns></returns>
        private T[] GetGroup<T>(Transform trans) where T : MahJongGroup
        {
            trans.gameObject.SetActive(true);
            T[] ary = new T[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                // Each child gets a new component, is initialised and then hidden until a meld is
                // set on it.
                ary[i] = trans.GetChild(i).gameObject.AddComponent<T>();
                ary[i].Init();
                ary[i].gameObject.SetActive(false);
            }
            return ary;
        }


        /// <summary>
        /// 玩家吃牌
        /// </summary>
        /// <param name="pai1"></param>
        /// <param name="pai2"></param>
        /// <param name="pai3"></param>
        /// <param name="dir"></param>
        public void SetChi(byte pai1, byte pai2, byte pai3, int dir)
        {
            // All three tiles are shown in the group, but only pai2 and pai3 are removed from the
            // hand; pai1 is not.
            SetGroupValue(dir, mGangList, pai1, pai2, pai3);
            RemoveHandleValue(pai2, pai3);
        }

        /// <summary>
        /// 玩家碰牌
        /// </summary>
        /// <param name="pai"></param>
        /// <param name="dir"></param>
        public void SetPeng(byte pai, int dir)
        {
            // Three tiles shown, two taken from the hand.
            SetGroupValue(dir, mGangList, pai, pai, pai);
            RemoveHandleValue(pai,pai);
        }

        /// <summary>
        /// 玩家点杠
        /// </summary>
        /// <param name="pai"></param>
        /// <param name="dir"></param>
        public void SetGang(byte pai, int dir)
        {
            // Four tiles shown, three taken from the hand.
            SetGroupValue(dir, mGangList, pai, pai, pai, pai);
            RemoveHandleValue(pai, pai, pai);
        }

        public void SetAnGang(byte pai)
        {
            // Concealed kong: four tiles shown and all four taken from the hand; it goes into
            // mAnGangList at the shared mGroupIndex position.
            SetGroupValue(mAnGangList, pai, pai, pai, pai);
            RemoveHandleValue(pai, pai, pai, pai);
        }

        public void SetBuGang(byte value)
        {
            // Upgrades the first gang group whose value matches; one tile leaves the hand whether
            // or not a match was found.
            for (int i = 0; i < mGangList.Length; i++)
            {
                if (mGangList[i].value == value)
                {
                    mGangList[i].BuGang(value);
                    break;
                }
            }
            this.RemoveHandleValue(value);
        }

        public void DisplayAnGang()
        {
            // Reveals at most one used, not-yet-shown concealed kong per call, the earliest in the
            // array.
            for (int i = 0; i < mAnGangList.Length; i++)
            {
                if (mAnGangList[i].isUsed && !mAnGangList[i].isDisplay)
                {
                    mAnGangList[i].Display();
                    break;
                }
            }
        }


        /// <summary>
        /// 当玩家点杠时 要将牌显示在指定组中 其它玩家亦可点杠自己的牌
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="values"></param>
        public void SetGroupValue(int dir, MahJongGroup[] ary, params byte[] values)
        {
            // The integer direction is cast to GroupDirection without a range check.
            SetGroupValue((GroupDirection)dir, ary, values);
        }

        public void SetGroupValue(MahJongGroup[] ary, params byte[] values)
        {
            // Groups set without a direction, as concealed kongs are, face ToTop.
            SetGroupValue(GroupDirection.ToTop, ary, values);
        }

        public void SetGroupValue(GroupDirection dir, MahJongGroup[] ary, params byte[] values)
        {
            // Once the shared counter passes the array end further melds are ignored.
            if (mGroupIndex >= ary.Length) return;
            ary[mGroupIndex].SetValue(dir, values);
            mGroupIndex++;
        }

     
        #endregion


        #region 出牌
        /// <summary>
        /// 出牌 并刷新手牌
        /// </summary>
        public void OutCard(byte value, float duration)
        {
            // Order matters: the tile leaves the tracked hand, the rest is fully sorted, and the
            // slots are redrawn before the played tile is shown in the centre.
            RemoveHandleValue(value);
            //如果是碰牌了 会删除一张牌
            SortHandleValues(true);
            RefreshHandleCards();
            mPutCard.SetValue(value);
            if (mPutCardTween)
            {
                mPutCardTween.ResetToBeginning();
                mPutCardTween.PlayForward();
            }
            // A duration of zero or less leaves the played tile visible until HideOutCard is
            // called.
            if (duration > 0.0f)
                DOVirtual.DelayedCall(duration, () => { mPutCard.Hide(); });
        }

        /// <summary>
        /// 放置出牌牌 玩家出牌时 会先放在中间
        /// </summary>
        /// <param name="value"></param>
        public void SetOutCard(byte value)
        {
            mPutCard.SetValue(value);
        }

        /// <summary>
        /// 隐藏出牌
        /// </summary>
        public byte HideOutCard()
        {
            // The value is read before Hide so the caller still gets the tile that was shown.
            byte value = mPutCard.value;
            mPutCard.Hide();
            return value;
        }
        #endregion


        #region 海底牌
        /// <summary>
        /// 显示海底牌
        /// </summary>
        /// <param name="values"></param>
        public void SetPool(byte[] values)
        {
            int idx = 0;
            for (int i = 0; i < values.Length; i++)
            {
                // Slots for 0 or 0xff entries are left untouched; each valid entry is written at
                // its own index.
                if (values[i] != 0 && values[i] != 0xff)
                {
                    mPoolList[i].SetValue(values[i]);
                    idx++;
                }
            }
            // mPoolIndex becomes the number of valid entries, so later discards continue right
            // after them when those entries are packed at the front.
            mPoolIndex = idx;
        }

        /// <summary>
        /// 当玩家碰牌 杠牌 明牌等情况 一定要刷新最后那张牌
        /// </summary>
        /// <param name="value"></param>
        public void SetPoolLast(byte value)
        {
            // When the pool is full the index is clamped to the last slot, so further tiles
            // overwrite that slot.
            mPoolIndex = mPoolIndex >= mPoolList.Length ? mPoolList.Length - 1 : mPoolIndex;
            mPoolList[mPoolIndex].SetValue(value);
            mPoolIndex++;
        }

        public void AddToPool(byte value)
        {
            mPoolIndex = mPoolIndex >= mPoolList.Length ? mPoolList.Length - 1 : mPoolIndex;
            mPoolList[mPoolIndex].SetValue(value);
            // Tells the Lua WZMJManager the world position of the new discard.
            Util.CallMethod("WZMJManager", "OnPutCardOver", mPoolList[mPoolIndex].transform.position);
            mPoolIndex++;
        }
        

        public void RemovePool()
        {
            // Steps back to the latest discard and hides it; with an empty pool it hides slot 0
            // and the index stays 0.
            mPoolIndex = mPoolIndex == 0 ? 0 : mPoolIndex - 1;
            mPoolList[mPoolIndex].Hide();
        }
        
        public Vector3 GetLastPoolPos()
        {
            // Position of the most recent discard, or of slot 0 when none has been placed.
            int index = mPoolIndex - 1;
            index = index < 0 ? 0 : index;
            return mPoolList[index].transform.position;
        }
        #endregion

        private void ResetGroup(MahJongGroup[] group)
        {
            if (group != null)
            {
                for (int i = 0; i < group.Length; i++)
                {
                    group[i].Reset();
                }
            }
        }

        public void SetHandleEnable(bool enable)
        {
            for (int i = 0; i < mHandList.Length; i++)
            {
                mHandList[i].SetBoxEnable(enable);
            }
        }

        public void SetSomeHandleEnable(byte[] bs)
        {
            for (int i = 0; i < mHandList.Length; i++)
            {
                // Only disables slots whose value is absent from bs; slots already disabled are
                // never re-enabled here, so SetHandleEnable(true) is needed beforehand for a fresh
                // choice.
                if (!bs.Contains(mHandList[i].value))
                    mHandList[i].SetBoxEnable(false);
            }
        }

        public void SetMode(int value)
        {
            MahJongMode mode = (MahJongMode)value;
            // Switches the visible root and the slot row only on a change; any mode other than
            // Normal or MingPai updates mMode but leaves roots and mHandList as they were.
            if (mMode != mode)
            {
                mMode = mode;
                switch (mMode)
                {
                    case MahJongMode.Normal:
                        mRoot.Find("mingpai").gameObject.SetActive(false);
                        mRoot.Find("hand").gameObject.SetActive(true);
                        mHandList = mNormalHands;
                        break;
                    case MahJongMode.MingPai:
                        mRoot.Find("hand").gameObject.SetActive(false);
                        mRoot.Find("mingpai").gameObject.SetActive(true);
                        mHandList = mMingHands;
                        break;
                }
            }
        }

        public void PlayPickAnimation()
        {
            if (mPickTweener)
            {
                mPickTweener.ResetToBeginning();
                mPickTweener.PlayForward();
            }
        }

        private void SetCardsActive(MahJong[] ary, bool active)
        {
            if (ary == null) return;
            for (int i = 0; i < ary.Length; i++)
            {
                ary[i].gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// 设置明牌 由luatabel转为bytearray
        /// </summary>
        /// <param name="tab"></param>
        public void SetMingPaiByLuatable(LuaTable tab)
        {
            // The Lua table is converted to bytes by Util.GetBytes and handled like any byte
            // array.
            byte[] bs = Util.GetBytes(tab);
            SetMingPaiValues(bs);
        }

        /// <summary>
        /// 设置明牌
        /// </summary>
        /// <param name="cards"></param>
        public void SetMingPaiValues(byte[] cards)
        {
            mMingPaiValues.Clear();
            for (int i = 0; i < cards.Length; i++)
            {
                // Only 0 is skipped here; unlike SetValues, 0xff entries are kept.
                if (cards[i] == 0) continue;
                mMingPaiValues.Add(new MJValue(cards[i]));
            }
            mMingPaiValues.Sort();
        }

        public void DisplayMingPai()
        {
            // Hides the normal row and shows the mingpai root before filling it.
            SetCardsActive(mNormalHands, false);
            if (mMingpaiRoot && !mMingpaiRoot.gameObject.activeSelf)
            {
                mMingpaiRoot.gameObject.SetActive(true);
            }
            SetCardsActive(mMingHands, false);
            // Same right-aligned layout as RefreshHandleCards: remainder 2 modulo 3 fills the last
            // slot, otherwise filling starts one slot to the left.
            int ofs_idx = mMingPaiValues.Count % 3 == 2 ? 1 : 2;
            for (int i = mMingHands.Length - ofs_idx, j = mMingPaiValues.Count - 1; i >= 0 && j >= 0; i--, j--)
            {
                mMingHands[i].SetValue(mMingPaiValues[j].value);
            }
        }
        
        public Vector3 SetHuCard(byte value)
        {
            // Hides the last slot of the active row, adds the winning tile and sorts everything
            // except it so it stays last in the mingpai row; returns that slot's world position.
            mHandList[mHandList.Length - 1].Hide();
            mMingPaiValues.Add(new MJValue(value));
            mMingPaiValues.Sort(0, mMingPaiValues.Count - 1, null);
            mMingHands[mMingHands.Length - 1].SetValue(mMingPaiValues[mMingPaiValues.Count - 1].value);
            return mMingHands[mMingHands.Length - 1].transform.position;
        }

        public Vector3 Zimo(byte value)
        {
            // Shows the current last mingpai value in the final mingpai slot, so mMingPaiValues
            // must not be empty.
            mHandList[mHandList.Length - 1].Hide();
            mMingHands[mMingHands.Length - 1].SetValue(mMingPaiValues[mMingPaiValues.Count - 1].value);
            return mMingHands[mMingHands.Length - 1].transform.position;
        }

        public void SelectInPool(byte value)
        {
            for (int i = 0; i < mPoolList.Length; i++)
            {
                // Highlights every pool tile equal to value and lets each gang group mark its own
                // matches.
                mPoolList[i].SpecialDisplay(mPoolList[i].value == value);
            }
            for (int i = 0; i < mGangList.Length; i++)
            {
                mGangList[i].SpecialDisplay(value);
            }
        }

        public void ResetPool()
        {
            for (int i = 0; i < mPoolList.Length; i++)
            {
                mPoolList[i].SpecialDisplay(false);
            }
            for (int i = 0; i < mGangList.Length; i++)
            {
                // Passing 0 to the groups clears their highlight, matching the false passed to
                // pool tiles.
                mGangList[i].SpecialDisplay(0);
            }
        }

        /// <summary>
        /// 重置组
        /// </summary>
        public void ResetGroup()
        {
            // Resets only the meld counter and groups; hand and pool are left unchanged.
            mGroupIndex = 0;
            ResetGroup(mAnGangList);
            ResetGroup(mGangList);
        }


        /// <summary>
        /// Filled by CanOut and read by AutoOut right after it.
        /// </summary>
        List<byte> valByte = new List<byte>();
        /// <summary>
        /// Collects hand values above val, excluding caiShen, then returns 1 for the first that
        /// appears only once among them and stores it in valByte. Example with val 30 and hand 31,
        /// 31, 33: 31 is counted twice, 33 once, so valByte holds 33 and the result is 1. Unused
        /// array slots stay 0 and never match a candidate above val.
        /// </summary>
        public int CanOut(byte val)
        {
            valByte.Clear();
            int num = 0;
            byte[] canOutVal = new byte[17];
            int nIndex = 0;
            for (int i = 0; i < mHandList.Length; i++)
            {
                if (mHandList[i].value > val && mHandList[i].value != MJValue.caiShen)
                {
                    canOutVal[nIndex] = mHandList[i].value;
                    nIndex += 1;
                }
            }
            for (int i = 0; i < nIndex; i++)//只取出手里最大的牌 与其他手牌比对 只出现过一次
            {
                num = 0;
                byte candidate = canOutVal[i];
                for (int j = 0; j < canOutVal.Length; j++)
                {
                    if (canOutVal[j].Equals(candidate))
                    {
                        num++;
                    }
                }
                if (num == 1)
                {
                    valByte.Add(candidate);
                    return 1;
                }
            }
            return 0;
        }

        public void AutoOut()
        {
            // Scans from the rightmost slot. If CanOut(30) finds a single tile above 30, the first
            // slot from the right holding that value is played. Otherwise the rightmost non-empty,
            // non-caiShen tile is played, and the play is sent to the Lua WZMJManager.
            for (int i = mHandList.Length - 1; i >= 0; i--)
            {
                if (mHandList[i].value != 0 && mHandList[i].value != MJValue.caiShen)
                {
                    if (CanOut(30) == 1)//30以上的大牌第一时间出去
                    {
                        if (mHandList[i].value > 30 && valByte.Contains(mHandList[i].value))
                        {
                            Util.CallMethod("WZMJManager", "AutoPutCard", mHandList[i].value);
                            break;
                        }
                    }
                    else
                    {
                        Util.CallMethod("WZMJManager", "AutoPutCard", mHandList[i].value);
                        break;
                    }

                }
            }
        }
    }
}
