/*
 * Keeps one player's mahjong table view in a Unity scene in step with a model of tile values. Hand
 * tiles are kept either as real values or as a bare count. Melds, discards, flower tiles, exchange
 * picks, wait hints and winning tiles are each drawn into a fixed array of tile slots found under
 * named children of the root. Most methods that change the hand change mHandValues or mHandCount
 * and then call SortHandleValues and RefreshHandleCards, which redraw the hand right-aligned into
 * mHandList. SetMode chooses whether mHandList is the normal slots or the open (mingpai) slots.
 * The shared counters mGroupIndex, mPoolIndex and mBuHuaIndex decide which slot the next meld,
 * discard or flower tile goes into, and Reset rewinds the first two.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
namespace MahJong.XueLiu
{
    /// <summary>
    /// 麻将管理器
    /// 负责整个出牌，理牌的动画效果处理。
    /// </summary>
    public class XueLiuMahJongHandler
    {
        /// <summary>
        /// mahjong root
        /// </summary>
        private GameObject mjGameObject;
        /// <summary>
        /// 手牌列表
        /// </summary>
        private XueLiuMahJong[] mHandList;
        /// <summary>
        /// 普通手牌
        /// </summary>
        private XueLiuMahJong[] mNormalHands;
        /// <summary>
        /// 明牌手牌
        /// </summary>
        private XueLiuMahJong[] mMingHands;
        /// <summary>
        /// 出牌堆
        /// </summary>
        private XueLiuMahJong[] mPoolList;
        /// <summary>
        /// 暗杠数组
        /// </summary>
        private XueLiuAnGang[] mAnGangList;
        /// <summary>
        /// 杠碰吃数组
        /// </summary>
        private XueLiuMahJongGroup[] mGangList;
        /// <summary>
        /// 起牌动画
        /// </summary>
        private TweenPosition mPickTweener;
        /// <summary>
        /// 起的牌
        /// </summary>
        private XueLiuMahJong mPutCard;
        /// <summary>
        /// 当前的出牌值
        /// </summary>
        private XueLiuMahJong mHuCard;
        /// <summary>
        /// 花牌列表
        /// </summary>
        private XueLiuMahJong[] mHuaPaiList;
        /// <summary>
        /// 存储明牌的所有牌
        /// </summary>
        private GameObject _MingPaisObj;
        /// <summary>
        /// 换牌列表
        /// </summary>
        private XueLiuMahJong[] mHuanPaiList;

        /// <summary>
        /// 换牌列表完成牌
        /// </summary>
        private XueLiuMahJong[] mHuanPaiCompleta;


        /// <summary>
        /// 换牌方向
        /// </summary>
        private GameObject _huandirection;

        /// <summary>
        /// Slots for the wait-hint tiles under "tingpai". OnPressMJOrTingBtn and NewRefreshTingPais
        /// fill them, and ResetTingPaiPos places them. GridTing is their parent: its UISprite is
        /// resized to fit the hint tiles, and it is shown or hidden as one unit.
        /// </summary>
        private XueLiuMahJong[] mTingList;
        private Transform GridTing;

        /// <summary>
        /// Slots for winning tiles. Slot i shows mHuValues[i], and its arrow is taken from
        /// mhudirections[i].
        /// </summary>
        private XueLiuMahJong[] mHuList;

        /// <summary>
        /// One counter that SetGroupValue shares between mGangList and mAnGangList. The k-th meld
        /// of any kind goes into slot k of whichever array is passed. For example, two pengs
        /// followed by a concealed gang put the gang in mAnGangList[2].
        /// </summary>
        private int mGroupIndex = 0;
        /// <summary>
        /// Index of the next free discard slot. SetPool, SetPoolLast and AddToPool advance it,
        /// RemovePool steps it back, and Reset sets it to zero.
        /// </summary>
        private int mPoolIndex = 0;
        /// <summary>
        /// SetHuaPaiList uses this value both as the first slot to scan and as the next index into
        /// its values list. IniteBuHuaList sets it back to zero.
        /// </summary>
        private int mBuHuaIndex = 0;
        /// <summary>
        /// Chooses which slot array mHandList points at, and which hand roots Reset and SetMode
        /// show.
        /// </summary>
        private MahJongMode mMode = MahJongMode.Normal;
        /// <summary>
        /// 赋值模式：set value or set card count use values
        /// </summary>
        private AssignMode mAssignMode;

        /// <summary>
        /// Parallel lists that AddSafeList and AddSafeValue always append to together, so
        /// mSafeList[i] is the value of mSafe[i]. AddSafeValue depends on this pairing.
        /// </summary>
        private List<XueLiuMahJong> mSafe = new List<XueLiuMahJong>();
        private List<XueLiuMJValue> mSafeList = new List<XueLiuMJValue>();


        private byte[] SafeValues = new byte[]{ 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09,
                                                0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19, 0x1A, 0x1B };
        /// <summary>
        /// Root transform kept so that SetMode can find the "hand" and "mingpai" children again
        /// later.
        /// </summary>
        private Transform mRoot;
        /// <summary>
        /// Hand size used only when mAssignMode is SetCount, where the tile values are not known.
        /// </summary>
        private int mHandCount = 0;

        /// <summary>
        /// Index of the next huanpai slot that HuanPaiSelect fills. It also stops HuanPaiSelect
        /// once three picks are made. ClearSelectHuanPai and Reset set it back to zero.
        /// </summary>
        private int select_huan_num = 0;
        private byte[] HuaPaiValues = new byte[] { 0x23, 0x24, 0x25, 0x26, 0x27, 0x28, 0x29, 0x2A };//所有花牌
        /// <summary>
        /// Flower values in display order, written into mHuaPaiList by HuaPaiListSort and
        /// SetHuaPaiList. mHuaPai holds the tile objects that AddHuaPaiList registers.
        /// </summary>
        private List<XueLiuMJValue> mHuaPaiValues = new List<XueLiuMJValue>();//花牌列表
        private List<XueLiuMahJong> mHuaPai = new List<XueLiuMahJong>();//花牌列表

        /// <summary>
        /// 听牌张数
        /// </summary>
        private UILabel ting_count;
        private bool refresh_grid;
        /// <summary>
        /// 换牌容器
        /// </summary>
        private GameObject mHuanPaiObj;
        /// <summary>
        /// Anchors for the four seats. ResetPlayerHuanPaiPos and AnimationHuanPai read their local
        /// positions to place or move the exchange-tile container.
        /// </summary>
        private GameObject mposition_last;
        private GameObject mposition_self;
        private GameObject mposition_next;
        private GameObject mposition_top;
        /// <summary>
        /// Set once in the constructor. It turns on que-type reordering in SortHandleValues and
        /// chooses which Lua manager AddToPool notifies.
        /// </summary>
        private bool isXueZhanMJ;
        /// <summary>
        /// Zero means no que suit. Otherwise SortHandleValues treats values in the range
        /// ((type-1)*9, type*9] as que tiles. Reset sets it back to zero.
        /// </summary>
        private int xueZhanQueType;
        private Vector3 mPutStartPos = Vector3.zero;
        /// <summary>
        /// 手牌值
        /// </summary>
        private List<XueLiuMJValue> mHandValues = new List<XueLiuMJValue>();
        /// <summary>
        /// 选中的换牌
        /// </summary>
        private List<XueLiuMJValue> mSelectHuanValues = new List<XueLiuMJValue>();
        /// <summary>
        /// Hand values that the wait data is keyed by. SetUserTingPaiBtn looks values up here, and
        /// OnPressMJOrTingBtn shows hints only for a pressed tile that appears here.
        /// </summary>
        private List<byte> mWaitTingValues = new List<byte>();
        /// <summary>
        /// Each entry is four bytes, as built by AddToTingPais: [tile, remaining count, score, wait
        /// value]. Index 3 links the entry to a tile in mWaitTingValues.
        /// </summary>
        private List<byte[]> mTingValues = new List<byte[]>();
        /// <summary>
        /// Each entry holds at least [tile, remaining count], and NewRefreshTingPais reads only
        /// those two bytes.
        /// </summary>
        private List<byte[]> mtemp_tings = new List<byte[]>();
        private List<XueLiuMJValue> mHuValues = new List<XueLiuMJValue>();
        /// <summary>
        /// Kept in step with mHuValues by SetUersHuPaiValues, one direction byte per winning tile.
        /// </summary>
        private List<byte> mhudirections = new List<byte>();
        /// <summary>
        /// A field rather than a local, so a ResetPlayerHuanPaiPos call with a pos above 4 reuses
        /// the position set by the previous call.
        /// </summary>
        private Vector3 temp_pos = new Vector3(0f, 0f, 0f);
        private int safecount = -1;

        /// <summary>
        /// Builds the handler from the child objects of root and fixes every slot array for its
        /// lifetime. The hand and mingpai slots start active, and the pool, hu, huanpai, ting and
        /// flower slots start inactive.
        /// </summary>
        public XueLiuMahJongHandler(Transform root)
        {
            // The scene name decides the game variant once, at construction.
            isXueZhanMJ = Jalnetix.SceneManager.currenSceneName.Contains("XueZhanMJ");
            mNormalHands = GetChilds(root.Find("hand"), true);
            mMingHands = GetChilds(root.Find("mingpai"), true);
            _MingPaisObj = root.Find("mingpai").gameObject;
            mPoolList = GetChilds(root.Find("pool"), false);

            mHuList = GetChilds(root.FindChild("hupai"), false);//hu 
            mHuanPaiList = GetChilds(root.FindChild("huanpai"), false);//huanpai part
            mHuanPaiCompleta = GetChilds(root.FindChild("HPcompleta"), false);//huanpai part
            mTingList = GetChilds(root.FindChild("tingpai"), false);//tingpai part 
            mHuaPaiList = GetChilds(root.FindChild("huapai"), false);//huapai part
            GridTing = root.Find("tingpai");
            mAnGangList = GetGroup<XueLiuAnGang>(root.Find("angang"));
            mGangList = GetGroup<XueLiuMahJongGroup>(root.Find("gang"));
            mPutCard = root.Find("put").gameObject.AddComponent<XueLiuMahJong>();
            // The pick tween is the TweenPosition on the last normal-hand slot, the slot where a
            // drawn tile lands. An empty "hand" makes GetChilds return null, so this line needs at
            // least one hand child.
            mPickTweener = mNormalHands[mNormalHands.Length - 1].gameObject.GetComponent<TweenPosition>();
            mPutCard.gameObject.SetActive(false);
            GridTing.gameObject.SetActive(false);
            // The hand starts as the normal slots. SetMode is the only place that changes this.
            mHandList = mNormalHands;
            ting_count = root.Find("tingcount").gameObject.GetComponent<UILabel>();
            ting_count.gameObject.SetActive(false);
            mHuanPaiObj = root.Find("huanpai").gameObject;
            _huandirection = root.Find("HuanDirection").gameObject;


            mposition_last = root.Find("position_last").gameObject;
            mposition_self = root.Find("position_self").gameObject;
            mposition_next = root.Find("position_next").gameObject;
            mposition_top = root.Find("position_top").gameObject;


            mRoot = root;

            mjGameObject = mRoot.gameObject;

            select_huan_num = 0;

        }

        public static int cardTotal = 14;
        /// <summary>
        /// In SetValue mode this is the number of known values. In SetCount mode it is the bare
        /// count from SetHandleCount or AddHandleValue.
        /// </summary>
        public int count
        {
            get
            {
                return mAssignMode == AssignMode.SetValue ? mHandValues.Count : mHandCount;
            }
        }


        /// <summary>
        /// Clears the hand model, the melds, the discards, the hu list and the exchange picks for a
        /// new round. It then shows only the hand slots that match the current mode. Flower,
        /// safe-tile and wait data are left untouched.
        /// </summary>
        public void Reset()
        {
            mGroupIndex = 0;
            mPoolIndex = 0;
            xueZhanQueType = 0;
            mPutCard.Hide();
            mHandValues.Clear();
            ResetGroup(mAnGangList);
            ResetGroup(mGangList);

            SetCardsActive(mNormalHands, mMode == MahJongMode.Normal);
            SetCardsActive(mMingHands, mMode == MahJongMode.MingPai);
            SetCardsActive(mPoolList, false);

            select_huan_num = 0;
            ResetHuPaiList();
            ClearSelectHuanPai();

            mhudirections.Clear();
        }


        /// <summary>
        /// 还原差异
        /// </summary>
        public void ResetDiference()
        {
            // Passing true to SetHuStateHandPai turns the click boxes back on for every hand slot
            // except the last. This undoes the lock that SetUersHuPaiValues applies after a
            // self-drawn win.
            ResetWaitTingFlag();
            SetHuStateHandPai(true, true);
            ResetOwnHuanPai();
            ClearTingPai();
        }

        /// <summary>
        /// The new que type takes effect only if isSort is true. Otherwise the hand is redrawn with
        /// the new type on the next sort.
        /// </summary>
        public void SetXueZhanQueType(byte type, bool isSort)
        {
            this.xueZhanQueType = type;
            if (isSort)
            {
                SortHandleValues(false);
                RefreshHandleCards();
            }
        }

        /// <summary>
        /// 设置手牌具体的值
        /// </summary>
        /// <param name="values"></param>
        public void SetValues(byte[] values)
        {
            // Zero bytes are skipped, so a fixed-length array padded with zeros gives only the
            // real tiles. The call also switches the handler into value mode.
            mHandValues.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != 0)
                {
                    mHandValues.Add(new XueLiuMJValue(values[i]));
                }
            }
            mAssignMode = AssignMode.SetValue;
        }

        /// <summary>
        /// 设置手牌总数
        /// </summary>
        /// <param name="count"></param>
        public void SetHandleCount(int count)
        {
            // Switches the handler into count mode. The known values stay in the list but are
            // ignored until SetValues is called again.
            mHandCount = count;
            mAssignMode = AssignMode.SetCount;
        }

        /// <summary>
        /// 增加一张手牌
        /// </summary>
        /// <param name="value"></param>
        public void AddHandleValue(byte value)
        {
            // In count mode the value is dropped and only the count grows.
            if (mAssignMode == AssignMode.SetValue)
            {
                mHandValues.Add(new XueLiuMJValue(value));
            }
            else
            {
                mHandCount++;
            }
        }

        /// <summary>
        /// 删除一张手牌
        /// </summary>
        /// <param name="values"></param>
        public void RemoveHandleValue(params byte[] values)
        {
            // In value mode each listed value removes one matching entry, so (5, 5) removes two
            // copies and a value that is not in the hand is ignored. In count mode the count drops
            // by the number of values, whatever they are.
            if (mAssignMode == AssignMode.SetValue)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // The lambda reads values[i] while i is still the current index, because Find
                    // runs at once inside this iteration.
                    XueLiuMJValue found = mHandValues.Find(mj => { return mj.value == values[i]; });
                    if (found != null)
                    {
                        mHandValues.Remove(found);
                    }
                }
            }
            else
            {
                mHandCount -= values.Length;
            }
        }

        /// <summary>
        /// 手牌排序
        /// </summary>
        /// <param name="isAll">是否全部参与排序</param>
        public void SortHandleValues(bool isAll)
        {
            // Does nothing in count mode. In value mode, isAll false sorts every card except the
            // last, which keeps the last drawn card at the right end. Both the partial sort and
            // the que step index the last element, so the hand must not be empty when this is
            // called.
            if (mAssignMode == AssignMode.SetCount)
            {
                return;
            }
            Debug.LogError("================sort hand values=======" + isXueZhanMJ + ",que type:" + xueZhanQueType);
            if (isAll)
            {
                mHandValues.Sort();
            }
            else
            {
                // Sort(0, Count - 1, null) uses the default comparer of XueLiuMJValue on all
                // entries except the final one.
                mHandValues.Sort(0, mHandValues.Count - 1, null);
            }
            if (isXueZhanMJ)
            {
                if (this.xueZhanQueType != 0)
                {
                    // Que-suit tiles are moved to the end of the sorted part of the hand. For
                    // example, with type 2 and isAll false, [1, 3, 0x0B, 0x0C | 4] becomes [1, 3,
                    // 4] after the removal. The inserts then give [1, 3, 0x0B, 0x0C, 4], so the
                    // drawn card stays last.
                    List<XueLiuMJValue> removeList = new List<XueLiuMJValue>();
                    int queCount = isAll ? mHandValues.Count : mHandValues.Count - 1;
                    for (int i = 0; i < queCount; i++)
                    {
                        if (mHandValues[i].value > (this.xueZhanQueType - 1) * 9 && mHandValues[i].value <= this.xueZhanQueType * 9)
                        {
                            mHandValues[i].isXueZhanQueType = true;
                            removeList.Add(mHandValues[i]);
                        }
                    }
                    // The final card is flagged on its own because the loop above leaves it out
                    // when isAll is false. When isAll is true this repeats the same test.
                    mHandValues[mHandValues.Count - 1].isXueZhanQueType = (mHandValues[mHandValues.Count - 1].value > (this.xueZhanQueType - 1) * 9 && mHandValues[mHandValues.Count - 1].value <= this.xueZhanQueType * 9);
                    for (int i = 0; i < removeList.Count; i++)
                    {
                        RemoveHandleValue(removeList[i].value);
                    }
                    // Each insert is recomputed against the current count, so the removed tiles
                    // are put back in their sorted order, either at the end or just before the
                    // final card.
                    for (int i = 0; i < removeList.Count; i++)
                    {
                        int count = isAll ? mHandValues.Count : mHandValues.Count - 1;
                        Debug.LogError("==============index:" + count + ",count:" + mHandValues.Count + ",isAll:" + isAll);
                        mHandValues.Insert(count, removeList[i]);
                    }
                }
            }
        }

        /// <summary>
        /// 刷新排序
        /// </summary>
        public void RefreshHandleCards()
        {
            // Hides every slot first, so slots that no longer hold a tile disappear. The values
            // are then drawn from the right.
            for (int i = 0; i < mHandList.Length; i++)
            {
                mHandList[i].Hide();
            }
            if (mAssignMode == AssignMode.SetValue)
            {
                // A hand size of 2 mod 3 fills up to the last slot. Any other size leaves the last
                // slot empty for a drawn tile. For example, with 14 slots, 13 values fill slots
                // 0–12, 14 values fill slots 0–13, and 10 values fill slots 3–12.
                int index = mHandValues.Count % 3 == 2 ? 1 : 2;
                for (int i = mHandList.Length - index, j = mHandValues.Count - 1; i >= 0 && j >= 0; i--, j--)
                {
                    mHandList[i].SetValue(mHandValues[j].value);
                    mHandList[i].SetXueZhanQueState(mHandValues[j].isXueZhanQueType);
                }
            }
            else    //如果是集中模式 - - 假牌模式
            {
                // Uses the same right alignment as value mode, but every shown slot gets the same
                // placeholder value.
                int remainCount = (mHandCount % 3 == 2 ? 1 : 2);
                for (int i = mHandList.Length - remainCount, j = 0; i >= 0 && j < mHandCount; i--, j++)
                {
                    mHandList[i].SetValue(0x37);//默认假牌值
                }
            }
        }

        /// <summary>
        /// 剔除已在附属容器中的牌
        /// </summary>
        /// <param name="value"></param>
        public void RefreshHandle(byte value)
        {
            // Keeps a value v when it is in [0x03, value-3], or [0x12, value-3], or [0x21,
            // value-3], or when value < v < 0x31. For example, value 0x08 keeps 0x03–0x05 and
            // 0x09–0x30, and drops 0x01, 0x02, 0x06–0x08 and anything at or above 0x31.
            List<XueLiuMJValue> handCollect = new List<XueLiuMJValue>();
            foreach (var v in mHandValues)
            {
                if ((v.value >= 0x03 && v.value <= value - 0x03) || (v.value >= 0x12 && v.value <= value - 0x03) || (v.value >= 0x21 && v.value <= value - 0x03)
                    ||(v.value < 0x31 && v.value > value))
                {
                    handCollect.Add(v);
                }
            }

            mHandValues.Clear();
            mHandValues = handCollect;
            RefreshHandleCards();
        }

        /// <summary>
        /// 增加安全牌表Value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="mj"></param>
        public void AddSafeList(byte value, XueLiuMahJong mj)
        {
            // Only a value found in SafeValues is stored. Because the table has no repeats, each
            // call adds at most one pair to mSafeList and mSafe.
            foreach (var v in SafeValues)
            {
                if (value == v)
                {
                    mSafeList.Add(new XueLiuMJValue(value));
                    mj.SetValue(value);
                    mSafe.Add(mj);
                    
                }
            }
        }

        /// <summary>
        /// 增加安全牌表Value
        /// </summary>
        public void AddSafeValue()
        {
            // The loop bound is read again after each append, so newly added entries are checked
            // too. A value in 0x01–0x09 adds value+9, and a value in 0x13–0x21 adds value-9. The
            // added values fall in 0x0A–0x12, which match neither range, so the loop ends. For
            // example, 0x03 adds 0x0C, and 0x0C adds nothing.
            for (int i = 0; i < mSafe.Count; i++)
            {
                int val = mSafeList[i].value;
                if (val >= 0x01 && val <= 0x09)//万，+9
                {
                    mSafeList.Add(new XueLiuMJValue((byte)(val + 9)));
                    XueLiuMahJong mj = new XueLiuMahJong();
                    mj.BoxInit((byte)(val + 9));
                    mSafe.Add(mj);
                }
                else if (val >= 0x13 && val <= 0x21)//条 -9
                {
                    mSafeList.Add(new XueLiuMJValue((byte)(val - 9)));
                    XueLiuMahJong mj = new XueLiuMahJong();
                    mj.BoxInit((byte)(val - 9));
                    mSafe.Add(mj);
                }
            }
        }

        private bool firstplay = true;
        public void FirstPlay(bool isfirst)
        {
            firstplay = isfirst;
        }

        /// <summary>
        /// 增加花牌
        /// </summary>
        /// <param name="value"></param>
        public void AddHuaPaiList(byte value, XueLiuMahJong mahj)
        {
            // The value is registered only if it is in HuaPaiValues. The object list is sorted on
            // every call, even when nothing was added.
            foreach (var v in HuaPaiValues)
            {
                if (value == v)
                {
                    mHuaPaiValues.Add(new XueLiuMJValue(value));
                    mahj.SetValue(value);
                    mHuaPai.Add(mahj);
                }
            }
            mHuaPai.Sort();
        }

        /// <summary>
        /// 获取牌层
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private XueLiuMahJong[] GetChilds(Transform trans, bool active)
        {
            // Returns null when the parent has no children. It activates the parent, adds an
            // XueLiuMahJong to any child that lacks one, and sets each child's active state to the
            // requested value.
            if (trans.childCount == 0)
            {
                return null;
            }
            trans.gameObject.SetActive(true);
            XueLiuMahJong[] mjs = new XueLiuMahJong[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                XueLiuMahJong mj = trans.GetChild(i).gameObject.GetComponent<XueLiuMahJong>();
                if (!mj)
                {
                    mj = trans.GetChild(i).gameObject.AddComponent<XueLiuMahJong>();
                }
                mjs[i] = mj;
                if (mj.gameObject.activeSelf != active)
                {
                    mj.gameObject.SetActive(active);
                }
            }
            return mjs;
        }

        /// <summary>
        /// 获取牌组
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private T[] GetGroup<T>(Transform trans) where T: XueLiuMahJongGroup
        {
            // Unlike GetChilds, this always adds a new T component. Each group is initialised and
            // hidden until SetGroupValue uses it.
            trans.gameObject.SetActive(true);
            T[] groups = new T[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                groups[i] = trans.GetChild(i).gameObject.AddComponent<T>();
                groups[i].Init();
                groups[i].gameObject.SetActive(false);
            }
            return groups;
        }

        #region show values oop groups

        /// <summary>
        /// 设置吃值
        /// </summary>
        /// <param name="pai1"></param>
        /// <param name="pai2"></param>
        /// <param name="pai3"></param>
        public void SetChi(byte pai1, byte pai2, byte pai3, int dir)
        {
            // The group shows all three tiles, but only pai2 and pai3 leave the hand. The same
            // pattern holds for peng, which removes two, gang, which removes three, and concealed
            // gang, which removes four.
            SetGroupValue(dir, mGangList, pai1, pai2, pai3);
            RemoveHandleValue(pai2, pai3);
        }

        /// <summary>
        /// 设置碰值
        /// </summary>
        /// <param name="pai"></param>
        public void SetPeng(byte pai, int dir)
        {
            SetGroupValue(dir, mGangList, pai, pai, pai);
            RemoveHandleValue(pai, pai);
        }

        /// <summary>
        /// 设置杠值
        /// </summary>
        /// <param name="pai"></param>
        public void SetGang(byte pai, int dir)
        {
            SetGroupValue(dir, mGangList, pai, pai, pai, pai);
            RemoveHandleValue(pai, pai, pai);
        }

        /// <summary>
        /// 设置暗杠
        /// </summary>
        /// <param name="pai"></param>
        public void SetAnGang(byte pai)
        {
            SetGroupValue(mAnGangList, pai, pai, pai, pai);
            RemoveHandleValue(pai, pai, pai, pai);
        }

        /// <summary>
        /// 布杠
        /// </summary>
        /// <param name="value"></param>
        public void SetBuGang(byte value)
        {
            // Only the first open meld whose value matches is upgraded. One copy is then removed
            // from the hand and the hand is redrawn without a re-sort.
            for (int i = 0; i < mGangList.Length; i++)
            {
                if (mGangList[i].value == value)
                {
                    mGangList[i].BuGang(value);
                    break;
                }
            }
            RemoveHandleValue(value);
            RefreshHandleCards();
        }

        /// <summary>
        /// 显示暗杠
        /// </summary>
        public void DisplayAnGang()
        {
            // Reveals at most one concealed gang per call: the first one that is used and not yet
            // displayed.
            for (int i = 0; i < mAnGangList.Length; i++)
            {
                if (mAnGangList[i].isUsed && !mAnGangList[i].isDisplay)
                {
                    mAnGangList[i].Display();
                    break;
                }
            }
        }

        public void CheckOwnGangPais(byte pai)
        {
            // The matching open meld is told about the robbed gang. A tile leaves the hand only
            // when the hand size is 2 mod 3, which is the size after a draw.
            for (int i = 0; i < mGangList.Length; i++)
            {
                if (mGangList[i].value == pai)
                {
                    mGangList[i].QiangGang();
                    break;
                }
            }
            if (mHandValues.Count % 3 == 2)
            {
                RemoveHandleValue(pai);
            }
            RefreshHandleCards();
        }
        #endregion

        #region show huapai
        public List<XueLiuMJValue> GetHuaPaiList { get { return mHuaPaiValues; } }
        /// <summary>
        /// Clears the flower values and the fill index, and hides every flower slot with its value
        /// set to zero. SetHuaPaiList later treats zero as an empty slot.
        /// </summary>
        public void IniteBuHuaList()
        {
            mHuaPaiValues.Clear();
            mBuHuaIndex = 0;
            if (mHuaPaiList != null && mHuaPaiList.Length > 0)
            {
                foreach (var mah in mHuaPaiList)
                {
                    mah.value = 0;
                    mah.gameObject.SetActive(false);
                }
            }
        }



        /// <summary>
        /// 设置补花值
        /// </summary>
        /// <param name="hua"></param>
        public void SetBuHua(byte[] hua, byte[] pai, byte self_feng)
        {
            // Hand values that are not the placeholder and fall in (0, 0x23) are appended to the
            // current hand without clearing it first. Any placeholder marks the hand as hidden,
            // and then the hand is not redrawn. Nonzero flower values replace the flower list and
            // are drawn by HuaPaiListSort.
            bool ishandpai = true;
            List<XueLiuMJValue> temp_hand = new List<XueLiuMJValue>();
            IniteBuHuaList();
            foreach (var t in pai)
            {
                if (t != 0x37)
                {
                    if (t > 0x00 && t < 0x23)
                    {
                        mHandValues.Add(new XueLiuMJValue(t));
                    }
                }
                else
                {
                    ishandpai = false;
                }
            }
            foreach (var t in hua)
            {
                if (t > 0x00)
                {
                    mHuaPaiValues.Add(new XueLiuMJValue(t));
                }
            }
            mHuaPaiValues.Sort();
            HuaPaiListSort(mHuaPaiValues, self_feng, ishandpai);
            if (ishandpai)
            {
                // Drops hand entries at or above 0x23, then sorts and redraws. The whole list is
                // sorted here, with no que reordering.
                for (int j = 0; j < mHandValues.Count; j++)
                {
                    if (mHandValues[j].value < 0x23)
                    {
                        temp_hand.Add(mHandValues[j]);
                    }
                }
                mHandValues.Clear();
                mHandValues = temp_hand;
                mHandValues.Sort();
                RefreshHandleCards();
            }
        }

        /// <summary>
        /// 普通麻将的自己补花
        /// </summary>
        /// <param name="hua"></param>
        /// <param name="self_feng"></param>
        public void AddToHuaPais(byte hua, byte self_feng = 0x00, bool self = false)
        {
            // Adds one flower and redraws the full sorted flower list, so the slots always match
            // the sorted order.
            mHuaPaiValues.Add(new XueLiuMJValue(hua));
            mHuaPaiValues.Sort();
            HuaPaiListSort(mHuaPaiValues, self_feng, self);
        }

        public void SetHuaPaiList(List<XueLiuMJValue> values)
        {
            // Fills only empty slots (value zero), from mBuHuaIndex onward, taking
            // values[mBuHuaIndex] each time. For example, with mBuHuaIndex 2 and four values,
            // slots 2 and 3 receive values[2] and values[3], and the index ends at 4.
            if (values != null && values.Count > 0 && mHuaPaiList != null && mHuaPaiList.Length > 0)
            {
                for (var i = mBuHuaIndex; i < mHuaPaiList.Length; i++)
                {
                    if (mHuaPaiList[i].value == 0x00 && mBuHuaIndex < values.Count)
                    {
                        mHuaPaiList[i].SetValue(values[mBuHuaIndex].value);
                        mBuHuaIndex++;
                        Debug.Log("huapailist : " + values.Count + "花" + mHuaPaiList[i].value);
                    }
                }
            }

        }

        public void HuaPaiListSort(List<XueLiuMJValue> values, byte self_feng = 0x00, bool self = false, bool ownfeng = false)
        {
            // Slot i receives values[i]. A slot is flagged when its value equals self_feng+0x07 or
            // self_feng+0x0B. Slots past values.Count keep their old contents.
            if (values != null && values.Count > 0 && mHuaPaiList != null && mHuaPaiList.Length > 0)
            {
                for (var i = 0; i < values.Count; i++)
                {
                    mHuaPaiList[i].SetValue(values[i].value);
                    if ((self_feng + 0x07 == values[i].value) || (self_feng + 0x0B == values[i].value))
                    {
                        mHuaPaiList[i].SetFlag(true);
                    }
                    else
                    {
                        mHuaPaiList[i].SetFlag(false);
                    }
                }
            }
        }
        #endregion

        //设置自己手牌的换牌选中态
        public void SetMJhuanFlag(byte[] huanflags)
        {
            // Walks the slots left to right with one pointer into huanflags, so flags only match
            // when listed in slot order. For example, with a hand of [1, 2, 5, 7], flags [2, 7]
            // mark both tiles, but flags [7, 2] mark only 7.
            var j = 0;
            for (int i = 0; i < mHandList.Length; i++)
            {
                if (j < huanflags.Length && mHandList[i].value == huanflags[j])
                {
                    mHandList[i].SetHuanFlag(true);
                    j++;
                }
                else
                {
                    mHandList[i].SetHuanFlag(false);
                }
            }

        }

        /// <summary>
        /// 隐藏选择换牌选中态
        /// </summary>
        public void HideHuanFlag()
        {
            foreach (var mah in this.mHandList)
            {
                mah.SetHuanFlag(false);
            }
        }

        /// <summary>
        ///  回显换的牌  --  换牌的时候牌置0
        /// </summary>
        public void HuanPaiSetValue(byte[] values)
        {
            //同步换牌数据
            RevertHuanPai(values);
        }

        /// <summary>
        /// 设置自己手牌的值
        /// </summary>
        /// <param name="values"></param>
        public void RevertHuanPai(List<XueLiuMJValue> select_pais, byte[] huan_pais)
        {
            // Takes the chosen tiles out of the hand, adds the received ones, then fully sorts and
            // redraws. The one-argument overload below only adds the received tiles.
            foreach (var v in select_pais)
            {
                RemoveHandleValue(v.value);
            }
            foreach (var p in huan_pais)
            {
                AddHandleValue(p);
            }
            SortHandleValues(true);
            RefreshHandleCards();
        }

        /// <summary>
        ///  回显换的牌
        /// </summary>
        public void RevertHuanPai(byte[] huan_pais)
        {
            foreach (var p in huan_pais)
            {
                AddHandleValue(p);
            }
            SortHandleValues(true);
            RefreshHandleCards();
        }


        /// <summary>
        /// 换牌选牌
        /// </summary>
        public void HuanPaiSelect(params byte[] select_value)
        {
            Debug.Log("huanpaiselect");
            // The limit of three picks is tested once, on entry. Each value is recorded, drawn
            // into the next huanpai slot, and one copy is removed from the hand, and the hand is
            // re-sorted and redrawn after each value.
            if (mSelectHuanValues != null && mSelectHuanValues.Count < 3 && select_huan_num < 3)
            {
                for (int i = 0; i < select_value.Length; i++)
                {
                    mSelectHuanValues.Add(new XueLiuMJValue(select_value[i]));
                    mHuanPaiList[select_huan_num].SetValue(select_value[i]);
                    select_huan_num++;
                    XueLiuMJValue found = mHandValues.Find(mj => { return mj.value == select_value[i]; });
                    if (found != null)
                    {
                        mHandValues.Remove(found);
                    }
                    mHandValues.Sort();
                    RefreshHandleCards();
                }
            }

        }

        /// <summary>
        /// 换牌选牌
        /// </summary>
        public void HuanPaiSelectNew(byte[] select_value, bool isClear)
        {
            // Slot i follows the position in select_value, so a zero in the array leaves that slot
            // untouched. isClear empties the recorded list but does not hide the slots.
            if (isClear)
            {
                mSelectHuanValues.Clear();
            }

            //删除手牌中的数据
            for (var i = 0; i < select_value.Length; i++)
            {
                if (select_value[i] > 0)
                {
                    mSelectHuanValues.Add(new XueLiuMJValue(select_value[i]));
                    mHuanPaiList[i].SetValue(select_value[i]);
                    XueLiuMJValue found = mHandValues.Find(mj => { return mj.value == select_value[i]; });
                    if (found != null)
                    {
                        mHandValues.Remove(found);
                    }
                }
            }

            /// <summary> 
            /// 刷新手牌数据
            /// </summary>
            mHandValues.Sort();
            RefreshHandleCards();
        }

        /// <summary>
        /// 刷新手牌数据
        /// </summary>
        public void RemoveSelectedHuanPai()
        {
            // Only sorts and redraws. The chosen tiles were already removed by HuanPaiSelectNew.
            // This plain sort skips the que reordering.
            mHandValues.Sort();
            RefreshHandleCards();
        }

        /// <summary>
        /// 获取选中的三张换牌
        /// </summary>
        /// <returns></returns>
        public byte[] GetSelectHuanPai()
        {
            // Always returns three bytes, and unfilled positions stay zero.
            byte[] select_pais = new byte[3];
            for (var i = 0; i < mSelectHuanValues.Count; i++)
            {
                select_pais[i] = mSelectHuanValues[i].value;
                Debug.Log("SELECT PAI :" + select_pais[i]);
            }
            return select_pais;
        }
        /// <summary>
        /// 重置选中的换牌数据
        /// </summary>
        public void ClearSelectHuanPai(byte pos = 0x00)
        {
            // The picks and the counter are reset only if huanpai slots exist. The container is
            // then moved by seat, and the default pos of zero leaves it where it is.
            if (mHuanPaiList != null && mHuanPaiList.Length > 0)
            {
                foreach (var m in mHuanPaiList)
                {
                    m.Hide();
                }
                mSelectHuanValues.Clear();
                select_huan_num = 0;
            }
            ResetPlayerHuanPaiPos(pos);
        }
        public void HideSelectHuanPai(byte pos = 0x00)
        {
            // Hides the slots but keeps the recorded picks and the counter, so GetSelectHuanPai
            // still returns them.
            if (mHuanPaiList != null && mHuanPaiList.Length > 0)
            {
                foreach (var m in mHuanPaiList)
                {
                    m.Hide();
                }
            }
            ResetPlayerHuanPaiPos(pos);
        }
        /// <summary>
        /// 重置选中的换牌数据
        /// </summary>
        public void ShowSelectHuanPai()
        {
            if (mHuanPaiList != null && mHuanPaiList.Length > 0)
            {
                foreach (var m in mHuanPaiList)
                {
                    m.SetValue(0x00);
                }
            }
        }

        /// <summary>
        /// 设置换牌方向
        /// </summary>
        public void SetUserHuanDirection(byte dir)
        {
            // Shows nothing until hashuan has been set by ShowOwnHPcompleta or
            // RefreshShowOwnHPcompleta. A dir other than 0, 1 or 2 shows the label with empty
            // text.
            if (_huandirection == null)
            {
                return;
            }
            if (!hashuan)
            {
                return;
            }
            _huandirection.SetActive(true);
            _huandirection.GetComponent<UILabel>().text = string.Empty;
            switch (dir)
            {
                case 0x00:
                    _huandirection.GetComponent<UILabel>().text = "顺时针";
                    break;
                case 0x01:
                    _huandirection.GetComponent<UILabel>().text = "逆时针";
                    break;
                case 0x02:
                    _huandirection.GetComponent<UILabel>().text = "对家换";
                    break;
            }
        }


        /// <summary>
        /// Once true it stays true for the life of this handler. ResetOwnHuanPai hides the slots
        /// but leaves this flag set.
        /// </summary>
        private bool hashuan = false;
        public void ShowOwnHPcompleta()
        {
            // Copies the picks into the result slots by index and marks that an exchange took
            // place.
            if (mSelectHuanValues != null && mSelectHuanValues.Count > 0)
            {
                for (int i = 0; i < mSelectHuanValues.Count; i++)
                {
                    mHuanPaiCompleta[i].SetValue(mSelectHuanValues[i].value);
                }
                hashuan = true;
            }
        }

        public void RefreshShowOwnHPcompleta(byte[] huanpais)//换三张牌
        {
            // Zero entries are skipped. hashuan is set only if at least one nonzero tile is shown.
            if (huanpais != null && huanpais.Length > 0)
            {
                for (int i = 0; i < huanpais.Length; i++)
                {
                    if (huanpais[i] > 0x00)
                    {
                        mHuanPaiCompleta[i].SetValue(huanpais[i]);
                        hashuan = true;
                    }
                }
            }
        }

        public void ResetOwnHuanPai()
        {
            if (mHuanPaiCompleta != null && mHuanPaiCompleta.Length > 0)
            {
                for (int i = 0; i < mHuanPaiCompleta.Length; i++)
                {
                    mHuanPaiCompleta[i].Hide();
                }
            }
            _huandirection.GetComponent<UILabel>().text = string.Empty;
            _huandirection.SetActive(false);
        }

        public void ReplayOwnHuanPai(byte[] pai)
        {
            // Writes each nonzero tile to the same index in both the pick slots and the result
            // slots.
            for (int i = 0; i < pai.Length; i++)
            {
                if (pai[i] > 0x00)
                {
                    mHuanPaiList[i].SetValue(pai[i]);
                    mHuanPaiCompleta[i].SetValue(pai[i]);
                }
            }
        }

        /// <summary>
        /// 重置换牌按钮数据
        /// </summary>
        /// <param name="pos"></param>
        public void ResetPlayerHuanPaiPos(byte pos)
        {
            // pos 0 leaves the container alone. pos 1–4 use the last, self, next and top anchors
            // in that order. Rotation is always reset to zero.
            if (pos == 0x00)
            {
                return;
            }
            if (pos == 0x01)
            {
                temp_pos = mposition_last.transform.localPosition;
            }
            else if (pos == 0x02)
            {
                temp_pos = mposition_self.transform.localPosition;
            }
            else if (pos == 0x03)
            {
                temp_pos = mposition_next.transform.localPosition;
            }
            else if (pos == 0x04)
            {
                temp_pos = mposition_top.transform.localPosition;
            }
            mHuanPaiObj.transform.localPosition = temp_pos;
            mHuanPaiObj.transform.localEulerAngles = Vector3.zero;
        }

        public void AnimationHuanPai(byte dir, byte pos)
        {
            // dir sets the rotation: 0 gives -90, 1 gives +90 and 2 gives 0. pos then chooses the
            // target anchor. For example, dir 0 with pos 2 moves to the last anchor at -90
            // degrees. A dir outside 0–2 sends the container to the origin with no rotation.
            Vector3 default_pos = new Vector3(0f, 0f, 0f);
            Vector3 default_euler = new Vector3(0f, 0f, 0f);
            switch (dir)
            {
                case 0x00:
                    {
                        if (pos == 0x01)
                        {//上家 <--  顺时针变上家 
                            default_pos = mposition_top.transform.localPosition; //顺时针
                            default_euler = new Vector3(0f, 0f, -90f);
                        }
                        else if (pos == 0x02)
                        {//自己 <--  顺时针  变自己
                            default_pos = mposition_last.transform.localPosition;//顺时针
                            default_euler = new Vector3(0f, 0f, -90f);

                        }
                        else if (pos == 0x03)
                        {//本家 <--  顺时针  变本家
                            default_pos = mposition_self.transform.localPosition;//顺时针
                            default_euler = new Vector3(0f, 0f, -90f);
                        }
                        else if (pos == 0x04)
                        {//下家  <--  顺时针  变下家
                            default_pos = mposition_next.transform.localPosition;//顺时针
                            default_euler = new Vector3(0f, 0f, -90f);
                        }
                        break;
                    }
                case 0x01:
                    {
                        if (pos == 0x01)
                        {//自己 <--  逆时针   换自己
                            default_pos = mposition_self.transform.localPosition;
                            default_euler = new Vector3(0f, 0f, 90f);
                        }
                        else if (pos == 0x02)
                        {//下家 <--  逆时针  换下家
                            default_pos = mposition_next.transform.localPosition;
                            default_euler = new Vector3(0f, 0f, 90f);
                        }
                        else if (pos == 0x03)
                        {//上家 <--  逆时针  //换上家
                            default_pos = mposition_top.transform.localPosition;
                            default_euler = new Vector3(0f, 0f, 90f);
                        }
                        else if (pos == 0x04)
                        {//下家  <--  逆时针   换下家
                            default_pos = mposition_last.transform.localPosition;
                            default_euler = new Vector3(0f, 0f, 90f);
                        }
                        break;
                    }
                case 0x02:
                    {
                        if (pos == 0x01)
                        {//自己 <--  对家变自己
                            default_pos = mposition_next.transform.localPosition;
                            default_euler = new Vector3(0f, 0f, 0f);
                        }
                        else if (pos == 0x02)
                        {//下家 <--  对家变下家
                            default_pos = mposition_top.transform.localPosition;
                            default_euler = new Vector3(0f, 0f, 0f);
                        }
                        else if (pos == 0x03)
                        {//上家 <--  对家 变上家
                            default_pos = mposition_last.transform.localPosition;
                            default_euler = new Vector3(0f, 0f, 0f);
                        }
                        else if (pos == 0x04)
                        {//下家  <--  对家 换下家
                            default_pos = mposition_self.transform.localPosition;
                            default_euler = new Vector3(0f, 0f, 0f);
                        }
                        break;
                    }
            }
            // The DOTween rotation, which lasts 1 s, and the move, which lasts 1.5 s, start
            // together. Nothing here waits for them to finish.
            mHuanPaiObj.transform.DOLocalRotate(default_euler, 1.0f, RotateMode.Fast);
            mHuanPaiObj.transform.DOLocalMove(default_pos, 1.5f, false);
        }

        public bool CompareHuanPaiValues(byte time, byte cur_time)
        {
            // The (2, 1) pair of time and cur_time returns true at once, before the suit check and
            // without clearing the picks.
            bool isSame = false;
            if (time == 0x02 && cur_time == 0x01)
            {
                return true;
            }

            if (mSelectHuanValues == null || mSelectHuanValues.Count < 3)
            {
                isSame = false;
            }
            //同一花色
            if ((mSelectHuanValues != null) && (mSelectHuanValues.Count == 3))
            {
                // Passes only when exactly three picks all fall in one band: up to 0x09,
                // 0x0A–0x12, or 0x13–0x1B. For example, [0x02, 0x05, 0x09] passes, and [0x02,
                // 0x0B, 0x09] fails.
                if ((mSelectHuanValues[0].value <= 0x09 && mSelectHuanValues[1].value <= 0x09 && mSelectHuanValues[2].value <= 0x09))
                {
                    isSame = true;
                }
                if ((mSelectHuanValues[0].value <= 0x12 && mSelectHuanValues[0].value >= 0x0A && mSelectHuanValues[1].value <= 0x12 && mSelectHuanValues[2].value <= 0x12 && mSelectHuanValues[1].value >= 0x0A && mSelectHuanValues[2].value >= 0x0A))
                {
                    isSame = true;
                }
                if ((mSelectHuanValues[0].value <= 0x1B && mSelectHuanValues[0].value >= 0x13 && mSelectHuanValues[1].value <= 0x1B && mSelectHuanValues[2].value <= 0x1B && mSelectHuanValues[1].value >= 0x13 && mSelectHuanValues[2].value >= 0x13))
                {
                    isSame = true;
                }
            }

            // On a failed check the picks are discarded and their slots hidden. The container is
            // not moved, because pos defaults to zero.
            if (!isSame)
            {
                /// <summary>
                /// 重置换牌牌选数据
                /// </summary>
                ClearSelectHuanPai();
            }
            return isSame;
        }

        /// <summary>
        /// 判断选中之后用户是否还有手牌，否-自动出牌，还有-保留。
        /// </summary>
        public bool UserHasZhu()
        {
            // Counts hand tiles and enabled melds in three value bands, 0x01–0x09, 0x0A–0x12 and
            // 0x13–0x1B, and returns true only when all three bands are present. Each meld counts
            // once, whatever its size.
            bool hasZhu = false;
            int wan = 0;
            int tiao = 0;
            int tong = 0;
            foreach (var mj in mHandValues)
            {
                if (mj.value <= 0x09 && mj.value > 0x00)
                {
                    wan++;
                }
                else if (mj.value >= 0x0A && mj.value <= 0x12)
                {
                    tong++;
                }
                else if (mj.value >= 0x13 && mj.value <= 0x1B)
                {
                    tiao++;
                }
            }

            foreach (var mj in mGangList)
            {
                if (mj.GetMJEnabled())
                {
                    if (mj.value <= 0x09 && mj.value > 0x00)
                    {
                        wan++;
                    }
                    else if (mj.value >= 0x0A && mj.value <= 0x12)
                    {
                        tong++;
                    }
                    else if (mj.value >= 0x13 && mj.value <= 0x1B)
                    {
                        tiao++;
                    }
                }
            }
            if (wan > 0 && tong > 0 && tiao > 0)
            {
                hasZhu = true;
            }
            else
            {
                hasZhu = false;
            }
            return hasZhu;
        }

        /// <summary>
        /// 设置听牌的提示
        /// </summary>
        /// <param name="value"></param>
        public void SetWaitTingPais(byte value)
        {
            // Flags every hand slot that shows the value, so each copy of a tile is marked.
            for (int i = 0; i < mHandList.Length; i++)
            {
                if (mHandList[i].value == value)
                {
                    mHandList[i].SetFlag(true);
                }
            }
        }

        /// <summary>
        /// 点和听牌时。将手牌听牌标记置空
        /// </summary>
        public void ResetWaitTingFlag()
        {
            // Skipped in count mode. ReSetWaitFlag below clears the same flags in either mode.
            if (mAssignMode == AssignMode.SetCount)
            {
                return;
            }
            for (int i = 0; i < mHandList.Length; i++)
            {
                mHandList[i].SetFlag(false);
            }
        }

        public void SubTingValuesOnHu(byte value)
        {
            byte reduce_value = 1;
            foreach (var mt in mTingValues)
            {
                // The winning tile's count goes down by one, and the entry leaves the list once
                // none is left. The list may change inside the foreach, so the break is required.
                if (mt[0] == value)
                {
                    mt[1] -= reduce_value;
                    if (mt[1] == 0) mTingValues.Remove(mt);
                    break;
                }
            }


        }


        /// <summary>
        /// 清除听牌数据
        /// </summary>
        public void ClearTingPaiValues()
        {
            mTingValues.Clear();
        }
        public void NewClearTingPaiValues()
        {
            mtemp_tings.Clear();
        }
        /// <summary>
        /// 增加听牌
        /// </summary>
        /// <param name="m_value"></param>
        /// <param name="m_number"></param>
        public void AddToTingPais(byte waitvalue, byte m_value, byte m_number, byte m_score)
        {
            // The byte order here is what SubTingValuesOnHu (index 0 and 1) and OnPressMJOrTingBtn
            // (index 0, 1 and 3) expect.
            byte[] ting = new byte[4];
            ting[0] = m_value;
            ting[1] = m_number;
            ting[2] = m_score;
            ting[3] = waitvalue;
            mTingValues.Add(ting);
        }
        /// <summary>
        /// 增加听牌
        /// </summary>
        /// <param name="m_value"></param>
        /// <param name="m_number"></param>
        public void NewAddTingPais(byte m_value, byte m_count)
        {
            // The two-byte form [tile, count] is what NewRefreshTingPais reads.
            byte[] ting = new byte[2];
            ting[0] = m_value;
            ting[1] = m_count;
            Debug.Log("听牌值：" + m_value + "   剩余：" + m_count + " 张");
            mtemp_tings.Add(ting);
        }
        /// <summary>
        /// 增加废牌
        /// </summary>
        /// <param name="wait_ting_value"></param>
        public void AddToWaitTingPais(byte wait_ting_value)
        {
            mWaitTingValues.Add(wait_ting_value);
        }
        /// <summary>
        /// 设置庄家需要听牌的按钮提示
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetUserTingPaiBtn(byte value)
        {
            // Returns true when the value is one of the stored wait values.
            for (int i = 0; i < mWaitTingValues.Count; i++)
            {
                if (mWaitTingValues[i] == value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 清除可听牌值
        /// </summary>
        public void ClearWaitTingPais()
        {
            mWaitTingValues.Clear();
        }


        Transform temp_trans = null;
        /// <summary>
        /// 用户可听牌赛序
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public void OnPressMJOrTingBtn(byte press_mj, bool show_tings)
        {
            // Hints are built only for entries whose wait value equals press_mj, and only when
            // press_mj is also in mWaitTingValues. For example, if the wait values are [0x05] and
            // two entries have wait value 0x05 with counts 2 and 1, pressing 0x05 fills two slots
            // and shows 共3张.
            GridTing.localPosition = new Vector3(0f, GridTing.localPosition.y, 0f);
            /// <summary>
            /// 重置听牌数据
            /// </summary>
            ClearTingPai();
            int index = 0;
            int tingindex = 0;
            byte count = 0;
            bool isTing = false;
            if (mWaitTingValues != null && mWaitTingValues.Count > 0)
            {
                for (int i = 0; i < mWaitTingValues.Count; i++)
                {
                    if (mTingValues != null && mTingValues.Count > 0)
                    {
                        for (int j = 0; j < mTingValues.Count; j++)
                        {
                            if (press_mj == mTingValues[j][3] && mWaitTingValues[i] == mTingValues[j][3])
                            {
                                mTingList[tingindex].SetValue(mTingValues[j][0]);
                                mTingList[tingindex].SetNumber(mTingValues[j][1]);
                                tingindex++;
                                index++;
                                count += mTingValues[j][1];
                                isTing = true;
                            }
                        }
                    }
                }
                // The grid and the counter are shown only if at least one entry matched and
                // show_tings is true. The label text is updated either way.
                if (isTing)
                {
                    GridTing.gameObject.SetActive(show_tings);
                    ting_count.gameObject.SetActive(show_tings);
                    GridTing.localPosition = new Vector3(0f, GridTing.localPosition.y, 0f);
                }
                ting_count.text = "共" + count + "张";

                if (GridTing != null && GridTing.childCount > 0)
                {
                    if (index > 0)
                    {
                        UISprite back = GridTing.GetComponent<UISprite>();
                        // The background width grows by 110 for each hint tile plus a margin of
                        // 80. For example, three tiles give a width of 410 and a height of 260.
                        back.SetDimensions(index * 110 + 80, 260);
                        ResetTingPaiPos(index);
                    }
                }
            }
        }

        /// <summary>
        /// 新 --》 提示听牌
        /// </summary>
        public void NewRefreshTingPais()
        { 
            ///重置听牌数据
            ClearTingPai();

            // Slot i follows the entry position, and entries with tile zero are skipped but still
            // use up their slot. The grid stays hidden, as ClearTingPai left it, until
            // PressTingObj(true) shows it.
            int index = 0;
            byte count = 0;
            if (mtemp_tings != null && mtemp_tings.Count > 0)
            {
                for (int i = 0; i < mtemp_tings.Count; i++)
                {
                    if (mtemp_tings[i][0] > 0x00)
                    {
                        mTingList[i].SetValue(mtemp_tings[i][0]);
                        mTingList[i].SetNumber(mtemp_tings[i][1]);
                        index++;
                        count += mtemp_tings[i][1];
                    }
                }
                ting_count.text = "共" + count + "张";

                if (GridTing != null && GridTing.childCount > 0)
                {
                    if (index > 0)
                    {
                        UISprite back = GridTing.GetComponent<UISprite>();
                        back.SetDimensions(index * 110 + 80, 260);
                        ResetTingPaiPos(index);
                    }
                }
            }
        }
        private void ResetTingPaiPos(int ting_count)
        {
            // This centres the hint tiles 100 apart. With 3 tiles: (3-1)/2*-100 = -100, giving x =
            // -100, 0, 100. With 4 tiles: 4/2*-100+50 = -150, giving x = -150, -50, 50, 150.
            int temp = ting_count % 2 == 0 ? ting_count / 2 * (-100) + 50 : (ting_count - 1) / 2 * (-100);
            for (var i = 0; i < ting_count; i++)
            {
                Vector3 newpos = mTingList[i].transform.localPosition;
                newpos.x = temp + i * 100;
                this.mTingList[i].gameObject.transform.localPosition = newpos;
            }
        }

        /// <summary>
        /// 续玩之后显示听牌
        /// </summary>
        /// <param name="tings"></param>
        public void XuWanTingPais(byte[] tings)
        {
            // The whole array becomes the only entry, so only tings[0] and tings[1] are drawn by
            // NewRefreshTingPais.
            mtemp_tings.Clear();
            mtemp_tings.Add(tings);
        }
        /// <summary>
        /// 清空听牌提示栏
        /// </summary>
        public void ClearTingPai()
        {
            // Hides every hint slot along with the grid and the counter. ResetDiference and both
            // refresh methods rely on this to start from an empty bar.
            for (int i = 0; i < mTingList.Length; i++)
            {
                mTingList[i].Hide();
            }
            GridTing.gameObject.SetActive(false);
            ting_count.gameObject.SetActive(false);
        }
        /// <summary>
        /// 新的清空听牌提示栏
        /// </summary>
        public void NewClearTingPai()
        {
            for (int i = 0; i < mTingList.Length; i++)
            {
                mTingList[i].Hide();
            }
            GridTing.gameObject.SetActive(false);
            ting_count.gameObject.SetActive(false);
        }
        /// <summary>
        /// 隐藏听牌提示
        /// </summary>
        public void HideWaitTingObj()
        {
            GridTing.gameObject.SetActive(false);
            ting_count.gameObject.SetActive(false);
        }
        /// <summary>
        /// 是否显示听牌提示
        /// </summary>
        /// <param name="status"></param>
        public void PressTingObj(bool status)
        {
            GridTing.gameObject.SetActive(status);
            ting_count.gameObject.SetActive(status);
        }
        #region show hu paies
        /// <summary>
        ///  设置胡牌值
        /// </summary>
        /// <param name="value"></param>
        public void SetUersHuPaiValues(byte value, bool self, byte hu_direction)//设置用户胡的牌
        {
            // A zero value records nothing, but the hand is still locked for self. Values and
            // directions are appended together so their indexes stay aligned.
            if (value > 0x00)
            {
                mHuValues.Add(new XueLiuMJValue(value));
                RefreshHuPais(mHuValues);
                mhudirections.Add(hu_direction);
                RefreshHuPaisDirection(mhudirections);
            }
            SetHuStateHandPai(self, false);
        }

        /// <summary>
        /// 断线重连的可操作牌状态字段
        /// </summary>
        /// <param name="self"></param>
        /// <param name="nomal_state"></param>
        public void SetHandPaiState(bool self, bool nomal_state)
        {
            // Unlike SetHuStateHandPai, this covers every slot, the last one included.
            if (!self)
            {
                return;
            }
            Debug.LogError("======SetHandPaiState===hand length:" + mHandList.Length);
            for (int i = 0; i < mHandList.Length; i++)
            {
                mHandList[i].SetBoxEnable(nomal_state);
            }
        }

        /// <summary>
        /// 自摸状态下只有摸到那张牌可用
        /// </summary>
        /// <param name="self"></param>
        private void SetHuStateHandPai(bool self, bool nomal_state)
        {
            if (!self)
            {
                return;
            }
            // Stops one slot short, so the last slot, which holds the drawn tile, keeps its click
            // box.
            for (int i = 0; i < mHandList.Length - 1; i++)
            {
                mHandList[i].SetBoxEnable(nomal_state);
            }
        }

        /// <summary>
        /// 刷新胡牌数据
        /// </summary>
        /// <param name="values"></param>
        private void RefreshHuPais(List<XueLiuMJValue> values)
        {
            if (values != null && values.Count > 0 && mHuList != null && mHuList.Length > 0)
            {
                for (int i = 0; i < values.Count; i++)
                {
                    // Rewrites only slots whose value has changed, leaving matching slots as they
                    // are.
                    if (mHuList[i].value != values[i].value)
                    {
                        mHuList[i].SetValue(values[i].value);
                    }
                }
            }

        }

        /// <summary>
        /// 胡牌方向
        /// </summary>
        /// <param name="dirctions"></param>
        private void RefreshHuPaisDirection(List<byte> dirctions)
        {
            if (dirctions != null && dirctions.Count > 0 && mHuList != null && mHuList.Length > 0)
            {
                for (int i = 0; i < dirctions.Count; i++)
                {
                    // 0x01 points the arrow at +90, 0x03 at -90 and 0x04 at 0. Any other direction
                    // hides the arrow.
                    switch (dirctions[i])
                    {
                        case 0x01://上家
                            mHuList[i].SetArrow(true, new Vector3(0f, 0f, 90f));
                            break;
                        case 0x03:
                            mHuList[i].SetArrow(true, new Vector3(0f, 0f, -90f));
                            break;
                        case 0x04:
                            mHuList[i].SetArrow(true, new Vector3(0f, 0f, 0f));
                            break;
                        default://自摸
                            mHuList[i].SetArrow(false, new Vector3(0f, 0f, 0f));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 重置胡牌面板图标
        /// </summary>
        public void ResetHuPaiList()
        {
            if (mHuList != null && mHuList.Length > 0)
            {
                for (var i = 0; i < mHuList.Length; i++)
                {
                    // Each slot gets a fixed value and is then hidden. The directions list is
                    // cleared by Reset, not here.
                    mHuList[i].SetValue(0x2A);
                    mHuList[i].Hide();
                }
            }
            mHuValues.Clear();
        }

        /// <summary>
        /// 胡牌后需要出牌的牌
        /// </summary>
        /// <param name="value"></param>
        public void RemoveValueFromHand(byte value)
        {
            // The same steps as OutCard, without showing the put card.
            RemoveHandleValue(value);
            SortHandleValues(true);
            RefreshHandleCards();
            ResetWaitTingFlag();
        }

        /// <summary>
        ///显示胡牌分数
        /// </summary>
        /// <param name="score"></param>
        public void SetUersHuPaiScore(int score)
        {

        }
        #endregion

        #region group
        /// <summary>
        /// 赋值栏
        /// </summary>
        /// <param name="ary"></param>
        /// <param name="values"></param>
        public void SetGroupValue(int dir, XueLiuMahJongGroup[] ary, params byte[] values)
        {
            SetGroupValue((GroupDirection)dir, ary, values);
        }

        /// <summary>
        /// 赋值栏
        /// </summary>
        /// <param name="ary"></param>
        /// <param name="values"></param>
        public void SetGroupValue(XueLiuMahJongGroup[] ary, params byte[] values)
        {
            SetGroupValue(GroupDirection.ToTop, ary, values);
        }

        /// <summary>
        /// 赋值栏
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="ary"></param>
        /// <param name="values"></param>
        public void SetGroupValue(GroupDirection dir, XueLiuMahJongGroup[] ary, params byte[] values)
        {
            // When the meld counter reaches the array length, further melds are dropped without
            // any error.
            if (mGroupIndex >= ary.Length)
            {
                return;
            }
            ary[mGroupIndex].SetValue(dir, values);
            mGroupIndex++;
        }
        #endregion

        /// <summary>
        /// 出牌
        /// </summary>
        /// <param name="value"></param>
        public void OutCard(byte value)
        {
            // Removes the tile, fully sorts and redraws the hand, shows the tile as the current
            // discard, and clears the wait flags.
            RemoveHandleValue(value);
            SortHandleValues(true);
            RefreshHandleCards();
            mPutCard.SetValue(value);
            ReSetWaitFlag();
        }

        /// <summary>
        /// 重置听牌时打标的张数
        /// </summary>
        public void ReSetWaitFlag()
        {
            for (int i = 0; i < mHandList.Length; i++)
            {
                mHandList[i].SetFlag(false);
            }
        }

        /// <summary>
        /// 出花牌
        /// </summary>
        /// <param name="value"></param>
        public void OutHuaCard(byte value)
        {
            RemoveHandleValue(value);
            // Sorts the whole list directly, which skips the que reordering in SortHandleValues.
            mHandValues.Sort();
            RefreshHandleCards();
        }

        /// <summary>
        /// 设置补花的值
        /// </summary>
        /// <param name="value"></param>
        public void SetOutHua(byte[] huas, byte self_feng = 0x00, bool self = false)
        {
            // Rebuilds the flower list from scratch. Zeros are skipped and the result is sorted
            // before drawing.
            IniteBuHuaList();
            foreach (var t in huas)
            {
                if (t != 0x00)
                {
                    mHuaPaiValues.Add(new XueLiuMJValue(t));
                    Debug.Log("断线续玩读取花牌:::: " + t);
                }
            }
            mHuaPaiValues.Sort();
            HuaPaiListSort(mHuaPaiValues, self_feng, self);
        }

        /// <summary>
        /// 设置出牌值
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
            // The value is read before hiding, so callers get the tile that was on show.
            byte value = mPutCard.value;
            mPutCard.Hide();
            return value;
        }

        public void  SetActiveUserHand(byte pai1, byte pai2)
        {
            for (int i = 0; i < mHandList.Length; i++)
            {
                XueLiuMahJong xueLiu = null;
                // Acts only when the hand size is 2 mod 3 and slot i is empty. pai1 goes into slot
                // i if it is in the hand model, and pai2 goes into slot i+1.
                if (mHandValues.Count % 3 == 2 && mHandList[i].value == 0)
                {
                    if (mHandValues.FindIndex(cards => cards.value == pai1) != -1)
                    {
                        xueLiu = mHandList[i];
                        if (xueLiu != null)
                        {
                            xueLiu.SetValue(pai1);
                        }
                    }
                    if (mHandValues.FindIndex(cards => cards.value == pai2) != -1)
                    {
                        xueLiu = mHandList[i + 1];
                        if (xueLiu != null)
                        {
                            xueLiu.SetValue(pai2);
                        }
                    }
                    
                }
            }
            // Only the first slot showing either value gets the two-argument SetBoxEnable call.
            // The loop stops there.
            foreach (XueLiuMahJong mj in mHandList)
            {
                if(mj.value == pai1 ||mj.value == pai2)
                {
                    mj.SetBoxEnable(false,true);
                    break;
                }
            }         
        }

        public void ReSetActiveUserHand(byte[] pai)
        {
            // Disables every slot showing each value. When both values are equal, the loop stops
            // after the first pass.
            for (int i = 0; i < pai.Length; i++)
            {
                foreach (XueLiuMahJong mj in mHandList)
                {
                    if (mj.value == pai[i])
                    {
                        mj.SetBoxEnable(false);
                    }
                }
                if (pai.Length == 2 && pai[0] == pai[1])
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 设置出牌堆
        /// </summary>
        /// <param status="values"></param>
        public void SetPool(byte[] values)
        {
            // Works on copies, so the caller's array is not changed. Flower values are removed,
            // the rest are written in order, and the next-slot index is set to the number written.
            List<byte> poolvalues = new List<byte>(values);
            List<byte> huavalues = new List<byte>(HuaPaiValues);
            RemoveHuaOfPoolCards(poolvalues, huavalues);
            for (int i = 0; i < poolvalues.Count; i++)
            {
                mPoolList[i].SetValue(poolvalues[i]);
            }
            mPoolIndex = poolvalues.Count;
        }

        /// <summary>
        /// 同步四人牌桌数据时，剔除花牌
        /// </summary>
        /// <param name="pools"></param>
        /// <param name="huapais"></param>
        private void RemoveHuaOfPoolCards(List<byte> pools, List<byte> huapais)
        {
            for (int i = 0; i < pools.Count; i++)
            {
                foreach (var h in huapais)
                {
                    if (pools[i] == h)
                    {
                        // After a removal the next element shifts into index i, so i-- rechecks
                        // that index. For example, [0x23, 0x24, 0x01] leaves [0x01].
                        pools.Remove(pools[i]);
                        i--;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 设置出牌堆的最后一张
        /// </summary>
        /// <param name="value"></param>
        public void SetPoolLast(byte value)
        {
            // The index is clamped, so any overflow rewrites the final slot instead of going past
            // the array.
            mPoolIndex = mPoolIndex >= mPoolList.Length ? mPoolList.Length - 1 : mPoolIndex;
            mPoolList[mPoolIndex].SetValue(value);
            mPoolIndex++;
        }
        /// <summary>
        /// 新增一张出牌堆的牌
        /// </summary>
        /// <param name="value"></param>
        public void AddToPool(byte value)
        {
            mPoolIndex = mPoolIndex >= mPoolList.Length ? mPoolList.Length - 1 : mPoolIndex;
            mPoolList[mPoolIndex].SetValue(value);
            // After drawing, the Lua manager for the current variant gets the world position of
            // the new discard.
            var name = isXueZhanMJ ? "XueZhanMJManager" : "XueLiuMJManager";
            LuaFramework.Util.CallMethod(name, "OnPutCardOver",mPoolList[mPoolIndex].transform.position);
            mPoolIndex++; 
        }

        public void RemovePool()
        {
            // Steps back one slot and hides it. At zero it hides slot 0 again.
            mPoolIndex = mPoolIndex == 0 ? 0 : mPoolIndex - 1;
            mPoolList[mPoolIndex].Hide();
        }

        public Vector3 GetLastPoolPos()
        {
            // World position of the last filled slot, or of slot 0 when the pool is empty.
            int index = mPoolIndex - 1;
            index = index < 0 ? 0 : index;
            return mPoolList[index].transform.position;
        }

        /// <summary>
        /// 重置组
        /// </summary>
        /// <param name="group"></param>
        private void ResetGroup(XueLiuMahJongGroup[] group)
        {
            if (group != null)
            {
                for (int i = 0; i < group.Length; i++)
                {
                    group[i].Reset();
                }
            }
        }

        #region display method
        /// <summary>
        /// 手牌层是否可操作
        /// </summary>
        /// <param name="enable"></param>
        public void SetHandleEnable(bool enable)
        {
            // Every slot of the active hand, including the pick slot, has its TweenPosition (when
            // present) and its click box turned on or off together.
            for (int i = 0; i < mHandList.Length; i++)
            {
                if (mPickTweener.gameObject == mHandList[i].gameObject)
                {
                    TweenPosition tween = mHandList[i].GetComponent<TweenPosition>();
                    if (tween)
                    {
                        tween.enabled = enable;
                    }
                }
                else
                {
                    TweenPosition tween = mHandList[i].GetComponent<TweenPosition>();
                    if (tween)
                    {
                        tween.enabled = enable;
                    }
                }
                mHandList[i].SetBoxEnable(enable);
            }
        }

        /// <summary>
        /// 安全牌是否可操作
        /// </summary>
        /// <param name="enable"></param>
        public void SetSafeEnable(bool enable)
        {
            // Turns the click boxes on or off for the discard slots, not the hand.
            for (int i = 0; i < mPoolList.Length; i++)
            {
                mPoolList[i].SetBoxEnable(enable);
            }
        }

        public void SetMode(int value)
        {
            MahJongMode mode = (MahJongMode)value;
            // Acts only on a real change. It swaps the visible root and points mHandList at the
            // matching slots, so later hand methods draw into the new set.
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
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 起牌动画
        /// </summary>
        public void PlayPickAnimation()
        {
            // Restarts the tween from its first frame each time, on the last slot of the normal
            // hand.
            if (mPickTweener)
            {
                mPickTweener.ResetToBeginning();
                mPickTweener.PlayForward();
            }
        }

        /// <summary>
        /// 设置数组值
        /// </summary>
        /// <param name="ary"></param>
        /// <param name="active"></param>
        private void SetCardsActive(XueLiuMahJong[] ary, bool active)
        {
            if (ary == null)
            {
                return;
            }
            for (int i = 0; i < ary.Length; i++)
            {
                ary[i].gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// 设置明牌
        /// </summary>
        /// <param name="tab"></param>
        public void SetMingPaiByLuatable(LuaInterface.LuaTable tab)
        {
            if (mMode == MahJongMode.MingPai)
            {
                return;
            }
            // LuaFramework.Util.GetBytes turns the Lua table into bytes. The call is ignored in
            // MingPai mode.
            var cards = LuaFramework.Util.GetBytes(tab);
            SetMingPaiValues(cards);
        }
        /// <summary>
        /// 设置明牌
        /// </summary>
        /// <param name="cards"></param>
        public void SetMingPaiValues(byte[] cards)
        {
            if (mMode == MahJongMode.MingPai)
            {
                return;
            }
            mMingPaiValues.Clear();
            for (int i = 0; i < cards.Length; i++)
            {
                if (cards[i] != 0)
                {
                    mMingPaiValues.Add(new XueLiuMJValue(cards[i]));
                }
            }
            // Zeros are skipped and all cards except the last are sorted, so the last card
            // received stays at the end. For example, [5, 3, 0, 1] becomes [3, 5, 1]. At least one
            // nonzero card is needed, because a count of -1 makes List.Sort throw.
            mMingPaiValues.Sort(0, mMingPaiValues.Count - 1, null);
        }

        private List<XueLiuMJValue> mMingPaiValues = new List<XueLiuMJValue>();
        /// <summary>
        /// 展示明牌
        /// </summary>
        public void DisplayMingPai()
        {
            // Hides the normal hand and right-aligns the open values into the mingpai slots.
            SetCardsActive(mNormalHands, false);
            for (int i = mMingHands.Length - 1, j = mMingPaiValues.Count - 1; i >= 0 && j >= 0; i--, j--)
            {
                mMingHands[i].SetValue(mMingPaiValues[j].value);
            }
        }

        /// <summary>
        /// 设置明牌
        /// </summary>
        public void SetActiveMingPai()
        {
            if (_MingPaisObj != null)
            {
                _MingPaisObj.SetActive(true);
            }
        }

        /// <summary>
        /// 胡牌
        /// </summary>
        public Vector3 SetHuCard(byte value)
        {
            // Hides the last active hand slot, appends the tile, and sorts all but that tile so it
            // stays last. It then shows the tile in the final open slot and returns its world
            // position.
            mHandList[mHandList.Length - 1].Hide();
            mMingPaiValues.Add(new XueLiuMJValue(value));
            mMingPaiValues.Sort(0, mMingPaiValues.Count - 1, null);
            mMingHands[mMingHands.Length - 1].SetValue(mMingPaiValues[mMingPaiValues.Count - 1].value);
            return mMingHands[mMingHands.Length - 1].transform.position;
        }

        /// <summary>
        /// 自摸
        /// </summary>
        public Vector3 Zimo(byte value)
        {
            // Adds no tile. It shows the current last open value in the final open slot and
            // returns that slot's world position.
            mHandList[mHandList.Length - 1].Hide();
            mMingHands[mMingHands.Length - 1].SetValue(mMingPaiValues[mMingPaiValues.Count - 1].value);

            return mMingHands[mMingHands.Length - 1].transform.position;
        }

        public void SelectInPool(byte value)
        {
            // Highlights every discard slot showing the value and passes the value to each open
            // meld. ResetPool clears both with false and zero.
            for (int i = 0; i < mPoolList.Length; i++)
            {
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
                mGangList[i].SpecialDisplay(0x00);
            }
        }
        #endregion
    }
}
