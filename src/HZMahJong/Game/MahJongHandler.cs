/*
 * Drives one player's mahjong area in a Unity scene. It keeps the hand as nine lists of MJValue
 * indexed by slot, where slot 8 holds a freshly drawn card. It spawns prefab tiles into the
 * matching HuaPaiContainer views and tracks the discard row, the meld groups and the card just
 * played. OnInit must run first: it binds the child transforms named hand, pool, gang and put and
 * builds the nine lists. Hand data arrives either as real values through SetValues (SetValue mode)
 * or only as a number through SetHandleCount (SetCount mode), and most hand operations branch on
 * that mode. A draw enters through AddHandleValue, which also chooses a slot for it, while
 * OutCard, QingZhaPickInsert and the meld calls move or remove values and then destroy and respawn
 * every tile object from the lists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SelneZa.HuaPai;

namespace HZMahJong.Game
{
    /// <summary>
    /// All per-player state lives in instance fields, and only cardTotal is static, so each player
    /// area needs its own instance initialised through OnInit. The component's own game object is
    /// hidden by Reset and shown again by SetValues.
    /// </summary>
    public class MahJongHandler : MonoBehaviour
    {

        /// <summary>
        /// Template spawned once per hand card on every rebuild. SortHandlePosition reads a child
        /// named value with a UISprite, a HuaPaiDragDropItem and a BoxCollider from each instance,
        /// so the prefab must carry all three.
        /// </summary>
        public GameObject prefab;

        /// <summary>
        /// 牌最大数量
        /// </summary>
        public static int cardTotal = 14;

        #region  变量

        /// <summary>
        /// Tile objects spawned for slots 0 to 7, plus any slot-8 objects handed over by
        /// Pool8ToPool. ClearHuaPaiContainer destroys everything listed here.
        /// </summary>
        private List<GameObject> mPool = new List<GameObject>();

        /// <summary>
        /// Tile objects spawned for slot 8 only. They are kept apart so that
        /// SortHandleValues(false) can destroy and respawn the drawn card without touching the rest
        /// of the hand.
        /// </summary>
        private List<GameObject> mPool8 = new List<GameObject>();

        /// <summary>
        /// Index of the next free group in mGangList. SetGroupValue advances it and returns early
        /// once it reaches the array length, so melds beyond the last group are not shown.
        /// </summary>
        private int mGroupIndex = 0;

        /// <summary>
        /// Next free discard slot in mPoolList. SetPool sets it, SetPoolLast and AddToPool advance
        /// it, and RemovePool steps it back.
        /// </summary>
        private int mPoolIndex = 0;

        /// <summary>
        /// Starts as None, so until SetMode is called Reset hides both view sets and
        /// SortHandlePosition uses the half-size, collider-off layout.
        /// </summary>
        private MahJongMode mMode = MahJongMode.None;

        /// <summary>
        /// Decides whether hand operations work on the real value lists (SetValue) or only adjust
        /// mHandCount (SetCount). SetValues and SetHandleCount switch it.
        /// </summary>
        private AssignMode mAssignMode = AssignMode.SetValue;

        /// <summary>
        /// Containers under the hand child, in sibling order; index 8 is the drawn-card slot, and
        /// the last child supplies mPickTweener.
        /// </summary>
        private HuaPaiContainer[] mNormalHands; // 普通模式的手牌

        /// <summary>
        /// Built from the mingpai child the first time SetMode switches to MingPai and reused
        /// afterwards; it is null before that, which SetCardsActive accepts.
        /// </summary>
        private HuaPaiContainer[] mMingHandList; // 亮牌模式的手牌

        private MahJong[] mPoolList; // 弃牌堆内容

        private MahJongGroup[] mGangList; // 杠牌堆内容

        /// <summary>
        /// Kept from OnInit so SetMode can look up the hand and mingpai children later.
        /// </summary>
        private Transform mRoot; // 面板根节点

        private TweenPosition mPickTweener; // 摸牌动画

        private Vector3 mPutStartPos = Vector3.zero;

        /// <summary>
        /// Component added to the put child in OnInit. It shows the card just played, is hidden on
        /// Reset and is read back by HideOutCard.
        /// </summary>
        private MahJong mPutCard;

        /// <summary>
        /// Flat list of dealt values in deal order, filled next to the slot lists by SetValues and
        /// reordered only by InsertItem. Removals, draws and regrouping do not update it; only
        /// ClearHandContainers empties it.
        /// </summary>
        private List<MJValue> mHandValues = new List<MJValue>();

        /// <summary>
        /// The views currently in use, pointing at mNormalHands or mMingHandList. Every rebuild
        /// indexes it by slot 0 to 8, so the chosen set needs at least nine containers.
        /// </summary>
        public HuaPaiContainer[] mHandList;

        /// <summary>
        /// Hand size used only in SetCount mode, where no card values are known.
        /// </summary>
        private int mHandCount = 0;

        /// <summary>
        /// 手牌容器
        /// </summary>
        private List<List<MJValue>> mHandContainers = new List<List<MJValue>>();

        /// <summary>
        /// The nine per-slot lists. SetHandContainers puts them into mHandContainers in this order,
        /// so a list's index equals its slot and the position stored in each of its MJValues.
        /// </summary>
        private List<MJValue> mHandContainer0 = new List<MJValue>();

        private List<MJValue> mHandContainer1 = new List<MJValue>();

        private List<MJValue> mHandContainer2 = new List<MJValue>();

        private List<MJValue> mHandContainer3 = new List<MJValue>();

        private List<MJValue> mHandContainer4 = new List<MJValue>();

        private List<MJValue> mHandContainer5 = new List<MJValue>();

        private List<MJValue> mHandContainer6 = new List<MJValue>();

        private List<MJValue> mHandContainer7 = new List<MJValue>();

        /// <summary>
        /// Slot 8 list: a drawn card waits here until SetPickInsert moves it to mPickInsertPos.
        /// </summary>
        private List<MJValue> mHandContainer8 = new List<MJValue>();

        /// <summary>
        /// 排序口类
        /// </summary>
        private SortHands sorthands = new SortHands();

        /// <summary>
        /// 杠牌值列表
        /// </summary>
        private List<byte> mGangValueList = new List<byte>();

        /// <summary>
        /// SetFan sets this flag and the other meld calls clear it. While it is true and isFan is
        /// false, SetGroupValue overwrites an already placed group instead of taking a new one.
        /// </summary>
        private bool isTa = false;

        /// <summary>
        ///  是否是翻牌
        /// </summary>
        private bool isFan = false;

        /// <summary>
        /// 牌当前出牌位置
        /// </summary>
        private byte mCurrentOutPaiPos = 0;

        /// <summary>
        /// 手牌开始位置
        /// </summary>
        private Vector3 mTweenStartPos = Vector3.zero;

        /// <summary>
        /// 摸牌插入位置
        /// </summary>
        private byte mPickInsertPos = 8;

        /// <summary>
        /// 当前摸牌牌值
        /// </summary>
        private byte mCurrentPick = 0;
        #endregion

        #region 属性
        /// <summary>
        /// 手牌总数
        /// </summary>
        public int count { get { return (mAssignMode == AssignMode.SetValue) ? mHandContainers.Sum(c => c.Count) : mHandCount; } }

        #endregion

        #region 函数

        /// <summary>
        /// Must run before any other call, because it binds every view and builds mHandContainers.
        /// SetHandContainers appends without clearing, so this should run once per instance.
        /// </summary>
        public void OnInit(Transform root)
        {
            // Hand containers start active, while discard slots start hidden until a value is
            // written into them.
            mNormalHands = GetChilds(root.Find("hand"), true);
            mPoolList = GetPoolChilds(root.Find("pool"), false);
            // GetGroup adds a fresh MahJongGroup to each child of gang, initialises it and hides
            // it.
            mGangList = GetGroup<MahJongGroup>(root.Find("gang"));
            mPutCard = root.Find("put").gameObject.AddComponent<MahJong>();
            // The draw tween comes from the last hand container, so that child needs a
            // TweenPosition for PlayPickAnimation to play anything.
            mPickTweener = mNormalHands[mNormalHands.Length - 1].gameObject.GetComponent<TweenPosition>();
            mPutCard.gameObject.SetActive(false);
            // The normal view set is used until SetMode selects another one.
            mHandList = mNormalHands;
            mRoot = root;
            SetHandContainers();
        }

        /// <summary>
        /// 游戏重置
        /// </summary>
        public void Reset()
        {
            // Counters and the insert slot return to their starting values. An insert slot of 8
            // means a drawn card stays in its own slot.
            mGroupIndex = 0;
            mPoolIndex = 0;
            mCurrentPick = 0;
            mPickInsertPos = 8;
            // Hides the whole area until SetValues shows it again.
            gameObject.SetActive(false);
            mPutCard.Hide();
            ClearHandContainers();
            ClearHuaPaiContainer(); // 清空格子
            mGangValueList.Clear();
            ResetGroup(mGangList);
            // Only the view set that matches the current mode stays visible. A mingpai set that
            // was never built is skipped.
            SetCardsActive(mNormalHands, mMode == MahJongMode.Normal);
            SetCardsActive(mMingHandList, mMode == MahJongMode.MingPai);
            SetPoolCardsActive(mPoolList, false);
        }



        /// <summary>
        /// 设置手牌牌值
        /// </summary>
        public void SetValues(byte[] values)
        {
            // Shows the area again after Reset, then drops the previous hand so the new deal
            // replaces it instead of adding to it.
            gameObject.SetActive(true);
            ClearHandContainers();
            // Reads the array in triples: byte 0 is the card value, byte 2 its slot (0 to 8), and
            // byte 1 is not read. Triples whose value is 0 are skipped, and a trailing incomplete
            // triple is ignored. Example: {5,x,2, 0,x,1, 7,x,8} puts 5 into slot 2 and 7 into slot
            // 8 and drops the middle triple. A slot byte above 8 indexes past the nine lists.
            for (int i = 0; i <= values.Length - 3; i += 3)
            {
                if (values[i] != 0)
                {
                    Debug.LogWarning("---------C# 发牌手牌牌值----------  values[i][0]" + values[i] + "   values[i][1]" + values[i+2]);
                    // Each card goes into both its slot list and the flat mHandValues list, with
                    // the same value and position.
                    mHandContainers[values[i + 2]].Add(new MJValue(values[i], values[i + 2]));
                    mHandValues.Add(new MJValue(values[i], values[i + 2]));
                }
            }
            // From now on count and the hand operations use these lists.
            mAssignMode = AssignMode.SetValue;
        }

        /// <summary>
        /// Empties the nine slot lists and mHandValues but leaves the spawned tile objects in
        /// place; ClearHuaPaiContainer removes those.
        /// </summary>
        private void ClearHandContainers()
        {
            for (int i = 0; i < mHandContainers.Count; i++)
            {
                mHandContainers[i].Clear();
            }
            mHandValues.Clear();
        }

        /// <summary>
        /// 设置手牌数量
        /// </summary>
        public void SetHandleCount(int count)
        {
            // Used when only the number of cards is known. Later draws and removals then only add
            // to or subtract from this number.
            mHandCount = count;
            mAssignMode = AssignMode.SetCount;

        }

        /// <summary>
        /// 发牌完成后插入摸牌
        /// </summary>
        public void AddHandleValue(byte value)
        {
            // Remembers the draw for later SetPickInsert and QingZhaPickInsert calls.
            // QingZhaPickInsert treats 0 as "no draw".
            mCurrentPick = value;
            // The target slot is chosen before the card is added, so the search only sees cards
            // already in hand. This step runs in both modes.
            GetPickPaiPos(value);
            if (mAssignMode == AssignMode.SetValue)
            {
                // A new card always lands in slot 8 first and moves to mPickInsertPos only when
                // SetPickInsert runs.
                mHandContainers[8].Add(new MJValue(value, 8));
            }
            else
            {
                mHandCount += 1;
            }
        }

        /// <summary>
        /// 清摸牌后摸牌插入
        /// </summary>
        public void QingZhaPickInsert(bool isQingZhaFinish)
        {
            // Acts only while the step is unfinished and a draw is recorded. Passing true as
            // isMingPai forces the drawn card out of slot 8 into mPickInsertPos whatever slot was
            // played from. All tiles are then respawned and every view is refreshed.
            if (!isQingZhaFinish && mCurrentPick != 0)
            {
                SetPickInsert(mCurrentPick , true);
                SortHandleValues(true);
                RefreshHandleCards();
                // Back to 8, so the next draw stays in its own slot unless GetPickPaiPos finds a
                // better one.
                mPickInsertPos = 8;
            }
            
        }

        /// <summary>
        /// Chooses a slot for a drawn card by searching the hand in tiers and taking the position
        /// of the first card that fits the current tier, scanning slots 0 to 8 and each list front
        /// to back. The first tier with any match wins. The drawn value first goes through ID2V, so
        /// 23 to 27 search as 1, 3, 5, 7 and 9, while 0 and 28 reach no branch. When nothing
        /// matches, mPickInsertPos keeps its previous value, normally 8. Stored card values are
        /// compared as they are, not normalised.
        /// </summary>
        private void GetPickPaiPos(byte pickValue)
        {
            byte mjValue = ID2V(pickValue);
            // For 2, 4, 5 and 6 the tiers are: the same value, then any value within 1, then any
            // within 2. Example: a drawn 25 gives mjValue 5; with no 5 in hand and a 6 in slot 3
            // as the only card from 4 to 6, the second tier returns 3.
            if (mjValue == 2 || mjValue == 4 || mjValue == 5 || mjValue == 6)
            {
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == mjValue)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }

                }
                for (int i = 0; i < mHandContainers.Count; i++)//找连牌
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        // mjValue is promoted to int in these range tests, so for 2 the range runs
                        // from 1 to 3 and nothing wraps around as a byte would.
                        if (mHandContainers[i][j].value >= mjValue - 1 && mHandContainers[i][j].value <= mjValue + 1)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
                for (int i = 0; i < mHandContainers.Count; i++)//找连牌
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value >= mjValue - 2 && mHandContainers[i][j].value <= mjValue + 2)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
            }
            else if (mjValue == 1 || mjValue == 3 || mjValue == 7 || mjValue == 8 || mjValue == 9 || mjValue == 10)
            {
                // For 1 the tiers are: 1 or 23, then 17 or 18 (ID2V returns 1 to 22 unchanged),
                // then 2, then 3 or 24.
                if (mjValue == 1)
                {
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == mjValue || mHandContainers[i][j].value == 23)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == ID2V(17) || mHandContainers[i][j].value == ID2V(18))
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 2)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 3 || mHandContainers[i][j].value == 24)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }

                }
                else if (mjValue == 3)
                {

                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 3 || mHandContainers[i][j].value == 24)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == ID2V(19) || mHandContainers[i][j].value == ID2V(20))
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 2 || mHandContainers[i][j].value == 4)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 1 || mHandContainers[i][j].value == 5 || mHandContainers[i][j].value == 25)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                }
                else if (mjValue == 7)
                {
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 7 || mHandContainers[i][j].value == 26)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 10 || mHandContainers[i][j].value == ID2V(21))
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 6 || mHandContainers[i][j].value == 8)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 5 || mHandContainers[i][j].value == 25 || mHandContainers[i][j].value == 9 
                                || mHandContainers[i][j].value == 27)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                }
                else if (mjValue == 8)
                {

                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 8)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 9 || mHandContainers[i][j].value == ID2V(22) || mHandContainers[i][j].value == 27)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 9 || mHandContainers[i][j].value == 27 
                                || mHandContainers[i][j].value == 7 || mHandContainers[i][j].value == 26)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 6 || mHandContainers[i][j].value == 10)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                }
                else if (mjValue == 9)
                {

                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 9 || mHandContainers[i][j].value == 27)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if ((mHandContainers[i][j].value == 8 || mHandContainers[i][j].value == ID2V(22)))
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (( mHandContainers[i][j].value == 8 || mHandContainers[i][j].value == 10))
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 7 || mHandContainers[i][j].value == 26)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }

                }
                else if (mjValue == 10)
                {

                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 10)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 7 || mHandContainers[i][j].value == ID2V(21) || mHandContainers[i][j].value == 26)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                    for (int i = 0; i < mHandContainers.Count; i++)
                    {
                        for (int j = 0; j < mHandContainers[i].Count; j++)
                        {
                            if (mHandContainers[i][j].value == 8 || mHandContainers[i][j].value ==9 || mHandContainers[i][j].value == 27)
                            {
                                mPickInsertPos = mHandContainers[i][j].position;
                                return;
                            }
                        }
                    }
                }
            }
            else if (mjValue == 11 || mjValue == 12 || mjValue == 13)
            {
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == mjValue)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == 11 || mHandContainers[i][j].value == 12 || mHandContainers[i][j].value == 13)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
            }
            else if (mjValue == 14 || mjValue == 15 || mjValue == 16)
            {
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == mjValue)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == 14 || mHandContainers[i][j].value == 15 || mHandContainers[i][j].value == 16)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
            }
            else if (mjValue == 17 || mjValue == 18)
            {
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == mjValue) // 刻子
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if ((mHandContainers[i][j].value == 17 || mHandContainers[i][j].value == 18|| mHandContainers[i][j].value == 1 || mHandContainers[i][j].value == 23))//顺子
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
            }
            else if (mjValue == 19 || mjValue == 20)
            {
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == ID2V(mjValue))
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if ((mHandContainers[i][j].value == ID2V(19) || mHandContainers[i][j].value == ID2V(20) || mHandContainers[i][j].value == ID2V(3) || mHandContainers[i][j].value == 24) )// 顺子
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
            }
            else if (mjValue == 21)
            {
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == ID2V(mjValue))
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == ID2V(7) || mHandContainers[i][j].value == ID2V(10) || mHandContainers[i][j].value == 26)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
            }
            else if (mjValue == 22)
            {
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == ID2V(mjValue))
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
                for (int i = 0; i < mHandContainers.Count; i++)
                {
                    for (int j = 0; j < mHandContainers[i].Count; j++)
                    {
                        if (mHandContainers[i][j].value == 8 || mHandContainers[i][j].value == 9 || mHandContainers[i][j].value == 27)
                        {
                            mPickInsertPos = mHandContainers[i][j].position;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 出牌后移除手牌牌值
        /// </summary>
        public void RemoveHandleValue(params byte[] values)
        {
            // In SetValue mode this removes cards by value and then respawns every tile. In
            // SetCount mode it only lowers mHandCount.
            if (mAssignMode == AssignMode.SetValue)
            {
                // Several values at once, as from a meld. For each value, the first card equal to
                // it is removed, scanning slots 0 to 8. A value with no match is skipped, and a
                // value repeated in the argument removes that many cards.
                if (values.Length > 1)
                {
                    for (int j = 0; j < values.Length; j++)
                    {
                        MJValue found = null;
                        for (int i = 0; i < mHandContainers.Count; i++)
                        {
                            found = mHandContainers[i].Find((MJValue mj) => { return mj.value == values[j]; });
                            if (found != null)
                            {
                                mHandContainers[i].Remove(found);
                                break;

                            }
                        }
                    }
                }
                else
                {
                    // A single value is searched across all slots in MingPai mode. In any other
                    // mode it is searched only in slot mCurrentOutPaiPos, so GetCurrentOutPaiPos
                    // must be called with the slot the card left before this runs.
                    if (mMode == MahJongMode.MingPai)
                    {
                        for (int i = 0; i < mHandContainers.Count; i++)
                        {
                            MJValue found = mHandContainers[i].Find((MJValue mj) => { return mj.value == values[0]; });
                            if (found != null)
                            {
                                Debug.Log("回放出牌时移除手牌 i：" + i + "  牌值:" + values[0]);
                                mHandContainers[i].Remove(found);
                                break;
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("出牌时移除手牌 mCurrentOutPaiPos：" + mCurrentOutPaiPos + "  牌值:" + values[0]);
                        // When the value is not in that slot, Find returns null and Remove then
                        // removes nothing.
                        MJValue found = mHandContainers[mCurrentOutPaiPos].Find((MJValue mj) => { return mj.value == values[0]; });
                        mHandContainers[mCurrentOutPaiPos].Remove(found);
                    }
                    
                }

                // All tile objects are destroyed and respawned from the updated lists, so the
                // views match the data again.
                ClearHuaPaiContainer();
                SortHandlePosition(mHandContainers, true);
            }
            else
            {
                // Example: a count of 13 with a two-value meld removal becomes 11.
                mHandCount -= values.Length;
            }
        }



        /// <summary>
        /// 排序牌值
        /// </summary>
        public void SortHandleValues(bool isAll)
        {
            // Returns at once in SetCount mode, where there are no values to draw.
            if (mAssignMode == AssignMode.SetCount)
            {
                return;
            }
            // true destroys and respawns every slot. false respawns only slot 8 and leaves slots 0
            // to 7 and their objects untouched.
            if (isAll)
            {
                ClearHuaPaiContainer();
                SortHandlePosition(mHandContainers, isAll);
            }
            else
            {
                for (int i = 0; i < mPool8.Count; i++)//清池
                { 
                    Destroy(mPool8[i]);
                }
                mPool8.Clear();
                // The slot-8 view is emptied before respawning so the drawn card is not listed
                // twice.
                mHandList[8].Clear();
                SortHandlePosition(mHandContainers, isAll);
            }
           
        }

        /// <summary>
        /// 清池
        /// </summary>
        public void ClearHuaPaiContainer()
        {
            // Destroys every tile in both tracking lists and empties each view. Unity's Destroy
            // takes effect at the end of the frame, so the objects still exist for the rest of the
            // current frame.
            for (int i = 0; i < mPool.Count; i++)
            {
                Destroy(mPool[i]);
            }
            mPool.Clear();
            for (int i = 0; i < mPool8.Count; i++)
            {
                Destroy(mPool8[i]);
            }
            mPool8.Clear();
            // mHandList is null until OnInit assigns it, so this check lets Reset run before
            // OnInit.
            if (mHandList != null)
            {
                for (int i = 0; i < mHandList.Length; i++)
                {
                    mHandList[i].Clear();
                }
            }
        }

        /// <summary>
        /// 排序位置
        /// </summary>
        public void SortHandlePosition(List<List<MJValue>> handContainers, bool isAll)
        {
            // Spawns one prefab per card. The object name and sprite name are the card value as a
            // decimal string, the MJValue becomes the item's data, and the item joins the view
            // whose index equals its list's index. Normal mode gives full-size tiles with
            // colliders on; any other mode gives half-size tiles with colliders off.
            if (isAll)
            {
                for (int j = 0; j < handContainers.Count; j++)
                {
                    for (int k = 0; k < handContainers[j].Count; k++)
                    {
                        List<MJValue> sort = handContainers[j];
                        GameObject item = Instantiate(prefab);
                        // Slot 8 objects are tracked separately so they can be cleared on their
                        // own.
                        if (j == 8)
                        {
                            mPool8.Add(item);
                        }
                        else
                        {
                            mPool.Add(item);
                        }
                        item.name = sort[k].value.ToString();
                        item.transform.Find("value").GetComponent<UISprite>().spriteName = sort[k].value.ToString();
                        HuaPaiDragDropItem drop = item.GetComponent<HuaPaiDragDropItem>();
                        drop.data = sort[k];
                        mHandList[j].Add(drop);
                        drop.SetContainer(mHandList[j]);
                        if (mMode == MahJongMode.Normal)
                        {
                            item.transform.localScale = Vector3.one;
                            item.transform.GetComponent<BoxCollider>().enabled = true;
                        }
                        else
                        {
                            item.transform.localScale = new Vector3(0.5f, 0.5f, 0.0f);
                            item.transform.GetComponent<BoxCollider>().enabled = false;
                        }
                        // The view is refreshed after each added item rather than once per slot.
                        // The flag tells it whether the MingPai layout is active.
                        mHandList[j].RefreshView(mMode == MahJongMode.MingPai);
                    }
                }
            }
            else// 排摸牌
            {
                // Only slot 8 is respawned here; SortHandleValues(false) has already destroyed its
                // old objects and cleared its view.
                for (int k = 0; k < handContainers[8].Count; k++)
                {
                    GameObject item = Instantiate(prefab);
                        mPool8.Add(item);
                    item.name = handContainers[8][k].value.ToString();
                    item.transform.Find("value").GetComponent<UISprite>().spriteName = handContainers[8][k].value.ToString();
                    HuaPaiDragDropItem drop = item.GetComponent<HuaPaiDragDropItem>();
                    drop.data = handContainers[8][k];
                    mHandList[8].Add(drop);
                    drop.SetContainer(mHandList[8]);
                    if (mMode == MahJongMode.Normal)
                    {
                        item.transform.localScale = Vector3.one;
                        item.transform.GetComponent<BoxCollider>().enabled = true;
                    }
                    else
                    {
                        item.transform.localScale = new Vector3(0.5f, 0.5f, 0.0f);
                        item.transform.GetComponent<BoxCollider>().enabled = false;
                    }
                    mHandList[8].RefreshView(mMode == MahJongMode.MingPai);
                }
            }
        }

        /// <summary>
        /// Appends the nine slot lists in slot order without clearing first, so it belongs only in
        /// OnInit.
        /// </summary>
        public void SetHandContainers()
        {
            mHandContainers.Add(mHandContainer0);
            mHandContainers.Add(mHandContainer1);
            mHandContainers.Add(mHandContainer2);
            mHandContainers.Add(mHandContainer3);
            mHandContainers.Add(mHandContainer4);
            mHandContainers.Add(mHandContainer5);
            mHandContainers.Add(mHandContainer6);
            mHandContainers.Add(mHandContainer7);
            mHandContainers.Add(mHandContainer8);
        }

        /// <summary>
        /// 排序后赋值牌
        /// </summary>
        public void RefreshHandleCards()
        {
            // Works only in SetValue mode. It hands each view its slot list, going from slot 8
            // down to slot 0.
            if (mAssignMode == AssignMode.SetValue)
            {
                for (int i = 8; i >= 0; i--)
                {
                    mHandList[i].SetValue(mHandContainers[i]);
                }
            }
        }

        /// <summary>
        /// 获取容器表
        /// </summary>
        private HuaPaiContainer[] GetChilds(Transform trans, bool active)
        {
            // Returns null when the transform has no children. Otherwise it returns one container
            // per child in sibling order, reusing a HuaPaiContainer already on the child or adding
            // one. The parent is activated and each child is set to the requested state.
            if (trans.childCount == 0) return null;
            trans.gameObject.SetActive(true);
            HuaPaiContainer[] paiContainers = new HuaPaiContainer[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                HuaPaiContainer pai;
                pai = trans.GetChild(i).gameObject.GetComponent<HuaPaiContainer>();
                if (!pai)
                {
                    pai = trans.GetChild(i).gameObject.AddComponent<HuaPaiContainer>();
                }
                paiContainers[i] = pai;
                if (pai.gameObject.activeSelf != active)
                {
                    pai.gameObject.SetActive(active);
                }
            }
            return paiContainers;
        }

        /// <summary>
        /// 获取麻将牌池
        /// </summary>
        private MahJong[] GetPoolChilds(Transform trans, bool active)
        {
            // Same pattern as GetChilds, for discard slots carrying a MahJong component.
            if (trans.childCount == 0) return null;
            trans.gameObject.SetActive(true);
            MahJong[] paiPools = new MahJong[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                MahJong pai;
                pai = trans.GetChild(i).gameObject.GetComponent<MahJong>();
                if (!pai)
                {
                    pai = trans.GetChild(i).gameObject.AddComponent<MahJong>();
                }
                paiPools[i] = pai;
                if (pai.gameObject.activeSelf != active)
                {
                    pai.gameObject.SetActive(active);
                }
            }
            return paiPools;
        }


        private T[] GetGroup<T>(Transform trans)
            where T : MahJongGroup
        {
            // Unlike the two helpers above, this always adds a new component and has no empty
            // check. With no children it returns an empty array, and SetGroupValue's length test
            // then drops every meld.
            trans.gameObject.SetActive(true);
            T[] paiGroups = new T[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                paiGroups[i] = trans.GetChild(i).gameObject.AddComponent<T>();
                // Each group is initialised before it is hidden; it becomes visible when
                // SetGroupValue gives it values.
                paiGroups[i].Init();
                paiGroups[i].gameObject.SetActive(false);
            }
            return paiGroups;
        }

        /// <summary>
        /// 吃
        /// </summary>
        /// <param name="pai1">上家出的牌</param>
        /// <param name="dir">方向</param>
        public void SetChi(byte pai1, byte pai2, byte pai3, int dir)
        {
            // The group shows all three cards, but only pai2 and pai3 leave the hand. The int dir
            // is cast to GroupDirection.
            SetGroupValue(dir, mGangList, pai1, pai2, pai3);
            RemoveHandleValue(pai2, pai3);
        }

        /// <summary>
        /// 碰
        /// </summary>
        public void SetPeng(byte[] pais, int dir)
        {
            // Clearing isTa makes SetGroupValue take a new group. pais[0] is shown in the group
            // but not removed from the hand.
            isTa = false;
            SetGroupValue(dir, mGangList, pais[0], pais[1], pais[2]);
            RemoveHandleValue(pais[1], pais[2]);
        }

        /// <summary>
        /// 杠牌
        /// </summary>
        public void SetGang(byte[] pais, int dir)
        {
            // Always laid out ToTop. Four values are shown and only the last three are removed
            // from the hand.
            isTa = false;
            SetGroupValue(mGangList, pais[0], pais[1], pais[2], pais[3]);
            RemoveHandleValue(pais[1], pais[2], pais[3]);
        }

        /// <summary>
        /// 翻牌(第一个是自己摸的牌,后边四张是原来的杠牌)
        /// </summary>
        public void SetFan(byte[] pais, bool isfan, bool ista)
        {
            for (int i = 0; i < pais.Length; i++)
            {
                Debug.LogWarning("--------SetFan------- pais[" + i + "]:" + pais[i].ToString());
            }

            // SetGroupValue reads these flags: with ista true and isfan false, the five values
            // overwrite the group whose recorded first value matches instead of taking a new one.
            // Only pais[1] to pais[4] leave the hand.
            isTa = ista;
            isFan = isfan;
            SetGroupValue(mGangList, pais[0], pais[1], pais[2], pais[3], pais[4]);
            RemoveHandleValue(pais[1], pais[2], pais[3], pais[4]);
        }

        /// <summary>
        /// 暗翻
        /// </summary>
        public void SetAnFan(byte[] pais)
        {
            // No group is placed. CollectZhaAndFan regroups the cards inside the hand, then all
            // tiles are respawned and every view is refreshed.
            isTa = false;
            CollectZhaAndFan(pais);
            SortHandleValues(true);
            RefreshHandleCards();
        }


        /// <summary>
        /// 暗杠
        /// </summary>
        public void SetAnGang(byte[] pais)
        {
            // Same steps as SetAnFan.
            isTa = false;
            CollectZhaAndFan(pais);
            SortHandleValues(true);
            RefreshHandleCards();
        }

        /// <summary>
        /// 收集翻牌或暗杠牌摸到牌
        /// </summary>
        private void CollectZhaAndFan(byte[] pais)
        {
            // Gathers the given cards into one slot. Every hand card equal to any value of pais is
            // removed from its slot. The slot that lost the most cards then receives its remaining
            // cards plus pais, sorted by SortHands. Extra copies are appended for values the hand
            // held more often than pais lists them.
            byte[] handCount = new byte[9]{0,0,0,0,0,0,0,0,0}; // 每个 container 有多少牌
            byte totalHandCount = 0;
            byte zhaFanLengthEqually = 0;  // 手牌含有的 炸/翻 牌
            byte zhaFanLengthDown = 0;     // 摸的两张牌中  炸/翻  数量
            byte hongZhongCount = 0;
            byte hongZhongEqually = 0;
            byte bian1ZhongCount = 0;
            byte bian1ZhongEqually = 0;
            byte zhaFanRemoved = 0;
            // top and bianZhong keep the last matching value seen and stay 0 when none is found.
            byte top = 0;
            byte bianZhong = 0;
            byte hongZhongRemoved = 0; 
            List<byte> container = new List<byte>(); // 最长连牌的那一容器

            // First pass over pais: values 23 to 27 are counted in zhaFanLengthDown with top
            // keeping the last one, 28 is counted on its own, and anything else is counted in
            // bian1ZhongCount with bianZhong keeping the last such value.
            for (int i = 0; i < pais.Length; i++)
            {
                if (pais[i] == 23 || pais[i] == 24 || pais[i] == 25 || pais[i] == 26 || pais[i] == 27) //叠牌可能性
                {
                    zhaFanLengthDown++;
                    top = pais[i];
                }
                else if (pais[i] == ID2V(28))
                {
                    hongZhongCount++;
                }
                else
                {
                    bian1ZhongCount++;
                    bianZhong = pais[i];
                }
            }

            // Second pass counts hand cards equal to top. When pais held a 28 it counts hand 28s
            // and never looks at bianZhong; otherwise it counts cards equal to bianZhong.
            for (int i = 0; i < mHandContainers.Count; i++)
            {
                for (int j = 0; j < mHandContainers[i].Count; j++)
                {
                    if (mHandContainers[i][j].value == top)   // 原来手牌中  炸/翻  数量
                    {
                        zhaFanLengthEqually++;
                    }
                    else if (hongZhongCount>0)
                    {
                        if (mHandContainers[i][j].value == ID2V(28))
                        {
                            hongZhongEqually ++;
                        }
                    }
                    else if (mHandContainers[i][j].value == bianZhong)
                    {
                        bian1ZhongEqually++;
                    }

                }
            }

            // Third pass removes every hand card equal to each value of pais, not just one, and
            // records removals per slot. k-- keeps the index on the element that moves into the
            // gap. A value repeated in pais finds nothing the second time.
            for (int i = 0; i < pais.Length; i++)
            {
                for (int j = 0; j < mHandContainers.Count; j++)
                {
                    for (int k = 0; k < mHandContainers[j].Count; k++)
                    {
                        if (mHandContainers[j][k].value == pais[i])
                        {
                            if (pais[i] == 23 || pais[i] == 24 || pais[i] == 25 || pais[i] == 26 || pais[i] == 27) //叠牌可能性
                            {
                                zhaFanRemoved++;
                                top = pais[i];
                            }
                            else if (pais[i] == ID2V(28))
                            {
                                hongZhongRemoved++;
                            }
                            else
                            {
                                bianZhong  = pais[i];
                            }
                            // Tiles of removed slot-8 cards move from the slot-8 tracking list to
                            // the main one, so the next full rebuild still destroys them.
                            if (j == 8)
                            {
                                List<HuaPaiDragDropItem> child8 = mHandList[8].GetContainerChilds();
                                    for (int n = 0; n < child8.Count; n++)
                                    {
                                        if (child8[n].data.value == mHandContainers[j][k].value)
                                        {
                                            Pool8ToPool(child8[n].gameObject);
                                            child8.Remove(child8[n]);
                                            n--;
                                        }
                                    }
                            }
                            mHandContainers[j].Remove(mHandContainers[j][k]); // 移除手牌内牌
                            k--;
                            handCount[j]++;
                            totalHandCount++;
                        }
                    }
                }
            }


            // Picks the slot with the most removals. The strict > keeps the lowest index on ties,
            // and slot 0 when nothing was removed. Example: removals {0,2,0,0,2,0,0,0,1} give slot
            // 1.
            byte position = 0;
            byte lastCount = handCount[0];
            for (int i = 0; i < handCount.Length; i++)
            {
                if (handCount[i] > lastCount)
                {
                    lastCount = handCount[i];
                    position = (byte)i;
                }
            }
            // The chosen slot's remaining cards come first, followed by all of pais, before
            // sorting.
            for (int i = 0; i < mHandContainers[position].Count; i++)
            {
                container.Add(mHandContainers[position][i].value);
            }

            for (int i = 0; i < pais.Length; i++)
            {
                container.Add(pais[i]);
            }
            SortHands sor = new SortHands();

            List<byte> result = sor.SortHandPais(container); // 手牌再次排序

            // Worked example: pais {25,10}, 25s in slots 2 and 4, and a 10 in slot 2.
            // zhaFanLengthEqually is 2 against zhaFanLengthDown 1. Both 25s and the 10 are
            // removed, slot 2 has the most removals, it gets 25 and 10 back from pais, and one
            // more 25 is appended here, so slot 4's 25 ends up in slot 2.
            if (zhaFanLengthEqually > zhaFanLengthDown) // 手牌重复牌处理
            {
                for (int i = 0; i < zhaFanLengthEqually - zhaFanLengthDown; i++)
                {
                    // Extras are appended after sorting, so they sit at the end of the slot.
                    result.Add(top);
                }
            }
            if (hongZhongEqually > hongZhongCount) // 手牌重复牌处理
            {
                for (int i = 0; i < hongZhongEqually - hongZhongCount; i++)
                {
                    result.Add(ID2V(28));
                }
            }

            if (bian1ZhongEqually > bian1ZhongCount) // 手牌重复牌处理
            {
                for (int i = 0; i < bian1ZhongEqually - bian1ZhongCount; i++)
                {
                    result.Add(bianZhong);
                }
            }

            // Every card is rebuilt with the chosen slot as its position, so the data agrees with
            // the list it sits in.
            mHandContainers[position].Clear();   // 清空存储手牌容器
            for (int i = 0; i < result.Count; i++)//  手牌重新赋值
            {
                mHandContainers[position].Add(new MJValue(result[i], position));
            }
        }

        /// <summary>
        /// 补杠
        /// </summary>
        public void SetBuGang(byte value)
        {
            // Adds the card to the first group whose value equals it, then removes one card of
            // that value through the single-value path of RemoveHandleValue. The removal happens
            // even when no group matches.
            isTa = false;
            for (int i = 0; i < mGangList.Length; i++)
            {
                if (mGangList[i].value == value)
                {
                    mGangList[i].BuGang(value);
                    break;
                }
            }
            RemoveHandleValue(value);
        }

        public void DisplayAnGang()
        {
        }


        /// <summary>
        /// Converts the integer direction passed by SetChi and SetPeng to GroupDirection.
        /// </summary>
        public void SetGroupValue(int dir, MahJongGroup[] ary, params byte[] values)
        {
            SetGroupValue((GroupDirection)dir, ary, values);
        }

        /// <summary>
        /// Form without a direction, used by SetGang and SetFan; these groups are laid out ToTop.
        /// </summary>
        public void SetGroupValue(MahJongGroup[] ary, params byte[] values)
        {
            SetGroupValue(GroupDirection.ToTop, ary, values);
        }


        public void SetGroupValue(GroupDirection dir, MahJongGroup[] ary, params byte[] values)
        {
            // When every group is in use, the values are dropped and no counter changes.
            if (mGroupIndex >= ary.Length) return;
            // Update path (isTa set, isFan not): instead of claiming a new group, it overwrites
            // the group whose index matches a recorded value in mGangValueList.
            if (isTa && !isFan)
            {
                if (mGroupIndex != 0)
                {
                    for (int i = 0; i < mGangValueList.Count; i++)
                    {
                        // For values whose ID2V is not 1, 3, 5, 7 or 9, the raw first value is
                        // compared with the recorded one; otherwise the normalised value is.
                        // Example: recorded list {12, 1}; values[0] 23 normalises to 1 and
                        // rewrites group 1.
                        if (ID2V(values[0]) != ID2V(1) && ID2V(values[0]) != ID2V(3) && ID2V(values[0]) != ID2V(5) && ID2V(values[0]) != ID2V(7) && ID2V(values[0]) != ID2V(9))
                        {
                            if (mGangValueList[i] == values[0])
                            {
                                ary[i].SetValue(dir, values);
                                break;
                            }
                        }
                        else if (ID2V(values[0]) == ID2V(1) || ID2V(values[0]) == ID2V(3) || ID2V(values[0]) == ID2V(5) || ID2V(values[0]) == ID2V(7) || ID2V(values[0]) == ID2V(9))
                        {
                            if (mGangValueList[i] == ID2V(values[0]))
                            {
                                ary[i].SetValue(dir, values);
                                break;
                            }
                        }
                    }
                    // This decrement cancels the increment below, so an update leaves mGroupIndex
                    // where it was.
                    mGroupIndex--;
                }
            }
            else
            {
                // Normal path: fill the next free group and record its normalised first value at
                // the same index, which keeps mGangValueList aligned with the group array.
                ary[mGroupIndex].SetValue(dir, values);
                mGangValueList.Add(ID2V(values[0]));
            }
            mGroupIndex++;
        }

        /// <summary>
        /// id牌值转正常牌值
        /// </summary>
        byte ID2V(byte pai)
        {

            // Maps 1 to 22 to themselves, 23 to 27 onto 1, 3, 5, 7 and 9, and keeps 28. It turns 0
            // and anything above 28 into 0.
            if (pai >= 1 && pai <= 22)
            {
                return pai;
            }
            else if (pai == 23)
            {
                return 1;
            }
            else if (pai == 24)
            {
                return 3;
            }
            else if (pai == 25)
            {
                return 5;
            }
            else if (pai == 26)
            {
                return 7;
            }
            else if (pai == 27)
            {
                return 9;
            }
            else if (pai == 28)
            {
                return 28;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 出牌
        /// </summary>
        public void OutCard(byte value)
        {
            // The drawn card is placed before the played card is removed, so the following rebuild
            // shows it in its new slot. In MingPai mode it always moves.
            SetPickInsert(value, mMode == MahJongMode.MingPai); // 摸牌插值
            // This respawns the tiles in SetValue mode. In SetCount mode only the count drops, and
            // SortHandleValues returns at once.
            RemoveHandleValue(value);
            SortHandleValues(true);
            RefreshHandleCards();
            mPutCard.SetValue(value, true);
            // Back to 8, ready for the next draw.
            mPickInsertPos = 8;
        }

        /// <summary>
        /// 插入摸牌
        /// </summary>
        void SetPickInsert(byte value, bool isMingPai)
        {
            // The drawn card leaves slot 8 when the played card came from another slot and is not
            // the drawn value, or whenever isMingPai is true. Example: draw 9 with mPickInsertPos
            // 3, then play a 4 from slot 2, and the 9 moves from slot 8 to slot 3. Playing the 9
            // itself, or playing from slot 8, leaves slot 8 alone.
            if ((mCurrentOutPaiPos != 8 && value != mCurrentPick) || isMingPai)
            {
                for (int i = 0; i < mHandContainers[8].Count; i++)// 移除手牌中摸到的牌
                {
                    if (mHandContainers[8][i].value == mCurrentPick)
                    {
                        // Only the first matching card in slot 8 moves, and it takes
                        // mPickInsertPos as its position.
                        mHandContainers[8].Remove(mHandContainers[8][i]);
                        mHandContainers[mPickInsertPos].Add(new MJValue(mCurrentPick, mPickInsertPos));
                        HuaPaiContainer container8 = mHandList[8];
                        List<HuaPaiDragDropItem> child8 = container8.GetContainerChilds();
                        for (int j = 0; j < child8.Count; j++)
                        {
                            if (child8[j].data.value == mCurrentPick)
                            {
                                // Its tile object is only re-tracked, not destroyed, so a
                                // slot-8-only rebuild keeps it and the next full rebuild removes
                                // it along with the rest.
                                Pool8ToPool(child8[j].gameObject);
                            }
                        }
                        Debug.Log("--------插入位置-------  mPickInsertPos：" + mPickInsertPos + "/n   mCurrentPick:" + mCurrentPick);
                        break;
                    }
                }
                // The target slot is re-sorted through SortHands and pushed to its view even when
                // no card moved.
                List<byte> top = new List<byte>();
                for (int i = 0; i < mHandContainers[mPickInsertPos].Count; i++)//排序以后得数据
                {
                    top.Add(mHandContainers[mPickInsertPos][i].value);
                }
                List<byte> result = sorthands.SortHandPais(top);

                mHandContainers[mPickInsertPos].Clear();
                for (int i = 0; i < result.Count; i++)
                {
                    mHandContainers[mPickInsertPos].Add(new MJValue(result[i], mPickInsertPos));
                }
                mHandList[mPickInsertPos].SetValue(mHandContainers[mPickInsertPos]);
            }
        }

        /// <summary>
        /// 设置出牌的牌面牌值
        /// </summary>
        public void SetOutCard(byte value)
        {
            mPutCard.SetValue(value, true);
        }

        /// <summary>
        /// 隐藏出牌
        /// </summary>
        public byte HideOutCard()
        {
            // The value is read before hiding so the caller gets what was on show.
            byte value = mPutCard.value;
            mPutCard.Hide();
            return value;
        }

        /// <summary>
        /// 弃牌堆
        /// </summary>
        public void SetPool(byte[] values)
        {
            // Fills discard slots from index 0 and leaves mPoolIndex just past the last one.
            // values must not outnumber the slots. Slots past values.Length are not hidden here.
            for (int i = 0; i < values.Length; i++)
            {
                Debug.Log("-------SetPool-------- values[i]:" + values[i].ToString());
                mPoolList[i].SetValue(values[i], false);
            }
            mPoolIndex = values.Length;
        }

        /// <summary>
        /// 弃牌堆添加一张
        /// </summary>
        public void SetPoolLast(byte value)
        {
            // Once the row is full, the index is clamped to the last slot, so further discards
            // overwrite that slot. Example: with 20 slots and mPoolIndex 20, slot 19 is rewritten
            // and the index returns to 20.
            mPoolIndex = (mPoolIndex >= mPoolList.Length) ? mPoolList.Length - 1 : mPoolIndex;
            mPoolList[mPoolIndex].SetValue(value, false);
            mPoolIndex++;
        }

        /// <summary>
        /// 添加到牌池中
        /// </summary>
        public void AddToPool(byte value)
        {
            // Same clamping and write as SetPoolLast, and it also resets mTweenStartPos.
            mPoolIndex = (mPoolIndex >= mPoolList.Length) ? mPoolList.Length - 1 : mPoolIndex;
            mPoolList[mPoolIndex].SetValue(value, false);
            Vector3 poolPos = Vector3.zero;
            poolPos.x = mPoolList[mPoolIndex].transform.position.x * 360f;
            poolPos.y = mPoolList[mPoolIndex].transform.position.y * 360f + 244;
            mPoolIndex++;
            mTweenStartPos = Vector3.zero;
        }

        public void GetDropEndPos(Vector3 startPos)
        {
            // Stores the given position scaled by 360 on x and y into mTweenStartPos; z keeps its
            // earlier value.
            mTweenStartPos.x = startPos.x * 360f;
            mTweenStartPos.y = startPos.y * 360f;
        }

        /// <summary>
        /// 移除距离最近出的牌
        /// </summary>
        public void RemovePool()
        {
            // Steps back one slot, never below 0, and hides it. Example: mPoolIndex 3 hides slot 2
            // and leaves the index at 2, while at 0 it hides slot 0 again.
            mPoolIndex = (mPoolIndex == 0 ? 0 : (mPoolIndex - 1));
            mPoolList[mPoolIndex].Hide();
        }

        /// <summary>
        /// 获取最后一次弃牌堆中的某张牌的位置
        /// </summary>
        public Vector3 GetLastPoolPos()
        {
            // World position of the last filled slot, or of slot 0 when none has been filled.
            int index = mPoolIndex - 1;
            index = index < 0 ? 0 : index;
            return mPoolList[index].transform.position;
        }

        /// <summary>
        /// 重载分组操作
        /// </summary>
        void ResetGroup(MahJongGroup[] group)
        {
            // Skipped when the group array was never built.
            if (group != null)
            {
                for (int i = 0; i < group.Length; i++)
                {
                    group[i].Reset();
                }
            }
        }

        /// <summary>
        /// 移除手牌容器子集交互
        /// </summary>
        public void SetHandleEnable(bool enable)
        {
            // The loop stops before the last view, so slot 8's colliders keep their current state.
            for (int i = 0; i < mHandList.Length - 1; i++)
            {
                mHandList[i].SetBoxEnable(enable);
            }
        }

        /// <summary>
        /// 设置显示模式
        /// </summary>
        public void SetMode(int value)
        {
            // Only a real change does anything, and the mingpai views are built on first use. A
            // value that is neither Normal nor MingPai changes mMode but leaves the visible views
            // and mHandList as they were.
            MahJongMode mode = (MahJongMode)value;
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
                        if (mMingHandList == null)
                        {
                            mMingHandList = GetChilds(mRoot.Find("mingpai"), true);
                        }
                        mHandList = mMingHandList;
                        break;
                }
            }
        }

        /// <summary>
        /// 播放摸牌动画
        /// </summary>
        public void PlayPickAnimation()
        {
            // Unity's null test also covers a hand child without a TweenPosition. Resetting to the
            // beginning makes each call replay the whole draw animation.
            if (mPickTweener)
            {
                mPickTweener.ResetToBeginning();
                mPickTweener.PlayForward();
            }
        }

        /// <summary>
        /// 设置容器显示
        /// </summary>
        void SetCardsActive(HuaPaiContainer[] ary, bool active)
        {
            // The mingpai set is null until SetMode first builds it.
            if (ary == null) return;
            for (int i = 0; i < ary.Length; i++)
            {
                ary[i].gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// 设置池显示
        /// </summary>
        void SetPoolCardsActive(MahJong[] ary, bool active)
        {
            if (ary == null) return;
            for (int i = 0; i < ary.Length; i++)
            {
                ary[i].gameObject.SetActive(active);
            }
        }

        public void InsertItem(HuaPaiDragDropItem item, HuaPaiDragDropItem target)
        {
            // Moves item to target's place in mHandValues, using the index found before removal.
            // [A,B,C] with item A and target C gives [B,C,A], and with item C and target A gives
            // [C,A,B]. Nothing changes if target is not in the list.
            int index = mHandValues.IndexOf(target.data);
            if (index != -1)
            {
                mHandValues.Remove(item.data);
                mHandValues.Insert(index, item.data);
            }
        }

        public void UpdataHandContainers(byte index, byte value, bool isRemove)
        {
            // Removes the first card with the value from the slot, or adds one there. It then
            // re-sorts that slot through SortHands and pushes it to its view. index must be 0 to
            // 8.
            List<byte> result = new List<byte>();
            if (isRemove)
            {
                for (int i = 0; i < mHandContainers[index].Count; i++)
                {
                    if (mHandContainers[index][i].value == value)
                    {
                        mHandContainers[index].Remove(mHandContainers[index][i]);
                        break;
                    }
                }
            }
            else
            {
                mHandContainers[index].Add(new MJValue(value, index));
            }
            for (int i = 0; i < mHandContainers[index].Count; i++)
            {
                result.Add(mHandContainers[index][i].value);
            }
            SortHands sot = new SortHands();
            List<byte> resorts = sot.SortHandPais(result);
            mHandContainers[index].Clear();
            for (int i = 0; i < resorts.Count; i++)
            {
                mHandContainers[index].Add(new MJValue(resorts[i], index));
            }
            mHandList[index].SetValue(mHandContainers[index]);
        }

        /// <summary>
        /// 获取当前出牌位置
        /// </summary>
        /// <param name="currentPos">当前位置</param>
        public void GetCurrentOutPaiPos(byte currentPos)
        {
            // The recorded slot is read by the single-value path of RemoveHandleValue and by
            // SetPickInsert.
            mCurrentOutPaiPos = currentPos;
        }

        public void Pool8ToPool(GameObject g)
        {
            // Moves only the tracking, so a slot-8-only rebuild no longer destroys this object;
            // the object itself is left untouched.
            mPool.Add(g);
            mPool8.Remove(g);
        }

        public void PoolToPool8(GameObject g)
        {
            // Reverse of Pool8ToPool: the object becomes subject to slot-8-only clears.
            mPool8.Add(g);
            mPool.Remove(g);
        }

        /// <summary>
        /// 获取当前摸牌的牌值
        /// </summary>
        public byte GetCurrentPickValue()
        {
            // 0 before any draw and after Reset.
            return mCurrentPick;
        }
        #endregion
    }
}
