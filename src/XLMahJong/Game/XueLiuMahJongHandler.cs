/*
 * Keeps one mahjong seat's tiles on screen in a Unity scene: the hand, melded groups, discard
 * pool, flower tiles, swap selection, waiting tiles and winning tiles. The hand is held either as
 * a list of tile values or as a bare count, chosen by mAssignMode. Most hand changes take the same
 * path: edit mHandValues or mHandCount, call SortHandleValues, then call RefreshHandleCards to
 * copy the result into the hand slot components. Meld methods fill group arrays through one shared
 * mGroupIndex, and pool methods advance mPoolIndex. The constructor finds every display array
 * under the root transform, so it must run before any other call and the named children must
 * exist.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using LuaInterface;
using LuaFramework;
namespace XLMahJong.Game{
    public class XueLiuMahJongHandler
    {
        private GameObject mjGameObject;
        /// <summary>
        /// The hand slots currently drawn into; the constructor points it at mNormalHands and
        /// SetMode switches it between mNormalHands and mMingPaiHands.
        /// </summary>
        private XueLiuMahJong[] mHandList;
        private XueLiuMahJong[] mNormalHands;
        private XueLiuMahJong[] mMingPaiHands;
        /// <summary>
        /// Discard slots filled in order; mPoolIndex is the next free slot.
        /// </summary>
        private XueLiuMahJong[] mPoolList;
        private XueLiuAnGang[] mAnGangList;
        /// <summary>
        /// Exposed meld groups for chi, peng, gang and bu gang; they are searched by value in
        /// SetBuGang, CheckOwnGangPais and UserHasZhu.
        /// </summary>
        private XueLiuMahJongGroup[] mGangList;
        /// <summary>
        /// Tween on the last normal hand slot, replayed by PlayPickAnimation.
        /// </summary>
        private TweenPosition mPickTweener;
        /// <summary>
        /// Single tile object that shows the most recent discard of this seat.
        /// </summary>
        private XueLiuMahJong mPutCard;
        private XueLiuMahJong mHuCard;
        private XueLiuMahJong[] mHuaPaiList;
        private GameObject _MingPaisObj;
        /// <summary>
        /// Slots showing the tiles picked for the swap; HuanPaiSelect fills them in order through
        /// select_huan_num, and HuanPaiSelectNew and ReplayOwnHuanPai fill them by array position.
        /// </summary>
        private XueLiuMahJong[] mHuanPaiList;
        /// <summary>
        /// Slots showing the swap tiles once the swap is done; filling them sets hashuan.
        /// </summary>
        private XueLiuMahJong[] mHuanPaiCompleta;
        private GameObject _huandirection;
        /// <summary>
        /// Slots under GridTing that list waiting tiles with their remaining counts.
        /// </summary>
        private XueLiuMahJong[] mTingList;
        private Transform GridTing;
        /// <summary>
        /// Slots showing the winning tiles, kept in the same order as mHuValues and mhudirections.
        /// </summary>
        private XueLiuMahJong[] mHuList;
       
        /// <summary>
        /// Next free index in whichever group array SetGroupValue is given; mAnGangList and
        /// mGangList share this one counter.
        /// </summary>
        private int mGroupIndex;
        private int mPoolIndex;
        /// <summary>
        /// Both the next flower slot SetHuaPaiList may fill and the next index it reads from its
        /// value list.
        /// </summary>
        private int mBuHuaIndex;
        private MahJongMode mMode;
        /// <summary>
        /// SetValue means the hand is known tile by tile in mHandValues; SetCount means only
        /// mHandCount is known and slots are drawn with a fixed value.
        /// </summary>
        private AssignMode mAssignMode;
        private Transform mRoot;
        private int mHandCount;
        /// <summary>
        /// Number of swap slots filled by HuanPaiSelect; it is capped against 3 there and reset to
        /// 0 by Reset and ClearSelectHuanPai.
        /// </summary>
        private int select_huan_num;
        private UILabel ting_count;
        /// <summary>
        /// Tile objects added by AddSafeList, kept sorted beside mSafeList.
        /// </summary>
        private List<XueLiuMahJong> mSafe = new List<XueLiuMahJong>();
        private List<XueLiuMJValue> mSafeList = new List<XueLiuMJValue>();

        public static int cardTotal = 14;
        /// <summary>
        /// Only values in this table are accepted by AddSafeList; AddSafeValue appends the whole
        /// table to mSafeList.
        /// </summary>
        private byte[] SafeValues = new byte[]
            {1, 2, 3, 4, 5, 6, 7, 8, 9, 19, 20, 21, 22, 23, 24, 25, 26, 27};
        /// <summary>
        /// Values matched by AddHuaPaiList and filtered out of the pool by SetPool.
        /// </summary>
        private byte[] HuaPaiValues = new byte[]
        { 35, 36, 37, 38, 39, 40, 41, 42 };
        private List<XueLiuMJValue> mHuaPaiValues = new List<XueLiuMJValue>();
        private List<XueLiuMahJong> mHuaPai = new List<XueLiuMahJong>();
        private bool refresh_grid=false;
        private GameObject mHuanPaiObj;
        /// <summary>
        /// Read by no method here; the position used for pool tiles comes from the pool slots.
        /// </summary>
        private Vector3 mPutStartPos = Vector3.zero;

        private GameObject mposition_last;
        private GameObject mposition_self;
        private GameObject mposition_next;
        private GameObject mposition_top;

        /// <summary>
        /// Hand size under either mode: the length of mHandValues when values are known, otherwise
        /// the stored count.
        /// </summary>
        public int count
        {
            get
            {
                return mAssignMode == AssignMode.SetValue ? mHandValues.Count : mHandCount;
            }
        }

        private List<XueLiuMJValue> mHandValues = new List<XueLiuMJValue>();
        private List<XueLiuMJValue> mSelectHuanValues = new List<XueLiuMJValue>();
        /// <summary>
        /// Hand values for which waiting data exists; SetUserTingPaiBtn checks membership and
        /// OnPressMJOrTingBtn loops over it.
        /// </summary>
        private List<byte> mWaitTingValues = new List<byte>();
        /// <summary>
        /// Entries built by AddToTingPais as [tile value, remaining count, score, hand value that
        /// leads to it].
        /// </summary>
        private List<byte[]> mTingValues = new List<byte[]>();
	    /// <summary>
	    /// Entries as [tile value, remaining count], filled by NewAddTingPais or XuWanTingPais and
	    /// drawn by NewRefreshTingPais.
	    /// </summary>
	    private List<byte[]> mtemp_tings = new List<byte[]>();
        private List<XueLiuMJValue> mHuValues = new List<XueLiuMJValue>();
        /// <summary>
        /// Direction byte per winning tile, parallel to mHuValues and turned into arrows by
        /// RefreshHuPaisDirection.
        /// </summary>
        private List<byte> mhudirections = new List<byte>();
        /// <summary>
        /// Last position chosen by ResetPlayerHuanPaiPos; a pos above 4 reuses whatever it held
        /// from the call before.
        /// </summary>
        private Vector3 temp_pos = new Vector3(0f, 0f, 0f);

        private bool firstplay = true;
        /// <summary>
        /// Set once from the scene name in the constructor; it turns on the que-suit reordering in
        /// SortHandleValues and picks the Lua manager name in AddToPool.
        /// </summary>
        private bool isXueZhanMJ;

        private int safecount = -1;
        /// <summary>
        /// Suit number from SetXueZhanQueType; 0 turns off the reordering, and suit q covers values
        /// from (q-1)*9+1 to q*9.
        /// </summary>
        private int xueZhanQueType;
        private List<XueLiuMJValue> mMingPaiValues = new List<XueLiuMJValue>();

        /// <summary>
        /// Set true when swap results are shown; SetUserHuanDirection shows the direction label
        /// only while it is true.
        /// </summary>
        private bool hashuan;
        /// <summary>
        /// Finds every child container by name, caches the tile components and hides the put tile,
        /// the waiting grid and its count label. The normal hand is the starting hand array, and
        /// the pick tween is taken from its last slot.
        /// </summary>
        public XueLiuMahJongHandler(Transform root)
        {
            // The scene name decides which rule set the handler follows for the rest of its life.
            isXueZhanMJ = Jalnetix.SceneManager.currenSceneName.Contains("XueZhanMJ");
            // Hand and open-hand tiles are activated here, while pool, winning, swap, waiting and
            // flower tiles start inactive, per the second argument of GetChilds.
            mNormalHands = GetChilds(root.Find("hand"), true);
            mMingPaiHands = GetChilds(root.Find("mingpai"), true);
            _MingPaisObj = root.Find("mingpai").gameObject;
            mPoolList = GetChilds(root.Find("pool"), false);
            mHuList = GetChilds(root.FindChild("hupai"), false);
            mHuanPaiList = GetChilds(root.FindChild("huanpai"), false);
            mHuanPaiCompleta = GetChilds(root.FindChild("HPcompleta"), false);
            mTingList = GetChilds(root.FindChild("tingpai"), false);
            mHuaPaiList = GetChilds(root.FindChild("huapai"), false);
            GridTing = root.Find("tingpai");

			mAnGangList = GetGroup<XueLiuAnGang>(root.Find("angang"));

            mGangList = GetGroup<XueLiuMahJongGroup>(root.Find("gang"));

			// The put tile is added as a new component rather than looked up, so its object must
			// not already carry one.
			mPutCard = root.Find("put").gameObject.AddComponent<XueLiuMahJong>();
            mPickTweener = mNormalHands[mNormalHands.Length - 1].gameObject.GetComponent<TweenPosition>();
            mPutCard.gameObject.SetActive(false);
            GridTing.gameObject.SetActive(false);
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
        /// <summary>
        /// Clears the seat for a new round: group index, pool index, que type, hand values, groups,
        /// pool, winning tiles and swap selection. Which hand array is shown follows the current
        /// mMode.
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
            SetCardsActive(mMingPaiHands, mMode == MahJongMode.MingPai);
            SetCardsActive(mPoolList, false);
            select_huan_num = 0;
            ResetHuPaiList();
            ClearSelectHuanPai();
            mhudirections.Clear();
        }

        /// <summary>
        /// Clears per-round markings that Reset leaves alone: waiting flags, disabled hand
        /// colliders, shown swap results and the waiting grid.
        /// </summary>
        public void ResetDiference()
        {
            ResetWaitTingFlag();
            // Passing true for nomal_state enables colliders on every hand slot but the last.
            SetHuStateHandPai(true, true);
            ResetOwnHuanPai();
            ClearTingPai();
        }

		/// <summary>
		/// Stores the que suit and, when asked, re-sorts all but the last tile and redraws so que
		/// tiles move to the right side.
		/// </summary>
		public void SetXueZhanQueType(byte type,bool isSort)
		{
			xueZhanQueType = type;
			if (isSort) {
				SortHandleValues (false);
				RefreshHandleCards ();
			}
		}

        /// <summary>
        /// Zero entries are skipped, so a padded array yields only real tiles; switching to
        /// SetValue mode makes count read the list.
        /// </summary>
        public void SetValues(byte[] values)
        {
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
        /// Used when the tile values of a hand are unknown; only the count is kept and
        /// RefreshHandleCards draws that many placeholder tiles.
        /// </summary>
        public void SetHandleCount(int count)
        {
            mHandCount = count;
            mAssignMode = AssignMode.SetCount;
        }

        /// <summary>
        /// Follows whichever mode was set last: adds a value in SetValue mode, otherwise just
        /// increments the count.
        /// </summary>
        public void AddHandleValue(byte value)
        {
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
        /// Removes one matching entry per value given, so passing the same value twice removes two
        /// copies; values not in the hand are ignored. In count mode the count drops by the number
        /// of values whether they matched or not.
        /// </summary>
        public void RemoveHandleValue(params byte[] values)
        {
            if (mAssignMode == AssignMode.SetValue)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    XueLiuMJValue found = mHandValues.Find(delegate(XueLiuMJValue mj)
                    {
                        return mj.value == values[i];
                    });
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
        /// Sorts the hand and, in the XueZhan scene with a que suit set, moves the que-suit tiles
        /// to the end. With isAll false the last entry, which is the drawn tile, stays where it is
        /// and que tiles are put just before it.
        /// </summary>
        public void SortHandleValues(bool isAll)
        {
            // Count-mode hands have no values to sort.
            if (mAssignMode == AssignMode.SetCount) return;
            
			Debug.LogError("================sort hand values======="+isXueZhanMJ+",que type:"+xueZhanQueType);
            if (isAll)
            {
                mHandValues.Sort();
            }
            else
            {
                // Sorts the first Count - 1 items only; with 14 values, indices 0 to 12 are sorted
                // and the drawn tile at 13 is left in place.
                mHandValues.Sort(0, mHandValues.Count - 1, null);
            }
			// Example with que type 2: values 10 to 18 pass the range test ((2-1)*9 < v <= 2*9)
			// and are marked and taken out.
			if (isXueZhanMJ && xueZhanQueType!=0) {
				List<XueLiuMJValue> removeList= new List<XueLiuMJValue>();
				int sortCount = isAll?mHandValues.Count:mHandValues.Count-1;
				for(int i=0;i<sortCount;i++)
				{
					if(mHandValues[i].value>(xueZhanQueType-1)*9 && mHandValues[i].value <=xueZhanQueType*9)
					{
						mHandValues[i].isXueZhanQueType = true;
						removeList.Add(mHandValues[i]);
					}
				}
				// The last entry is marked on its own because the loop above stops before it when
				// isAll is false.
				mHandValues[mHandValues.Count-1].isXueZhanQueType = ( mHandValues[mHandValues.Count-1].value>(xueZhanQueType-1)*9 &&!(mHandValues[mHandValues.Count-1].value > xueZhanQueType*9));

				for(int i=0;i<removeList.Count;i++)
				{
					// Removing by value drops the first entry with that value, so each marked tile
					// is taken out once per time it was marked.
					RemoveHandleValue(removeList[i].value);
				}

				for(int i=0;i<removeList.Count;i++)
				{
					// Each que tile is reinserted at the end, or just before the last tile when
					// isAll is false, so they keep their sorted order and sit together on the
					// right.
					int k = isAll?mHandValues.Count:mHandValues.Count-1;
					Debug.LogError("=============="+"index:"+k+",count:"+mHandValues.Count+",isAll:"+isAll);
					mHandValues.Insert(k,removeList[i]);
				}

			}
        }

        /// <summary>
        /// Hides every slot, then fills slots from the right end leftward so the hand stays
        /// right-aligned. With the value count at 2 mod 3 (for example 14 or 11) the last slot is
        /// used; otherwise it is left empty for the next draw.
        /// </summary>
        public void RefreshHandleCards()
        {
            for (int i = 0; i < mHandList.Length; i++)
            {
				mHandList[i].Hide ();
            }
            if (mAssignMode == AssignMode.SetValue)
            {
                int offset = mHandValues.Count % 3 == 2 ? 1 : 2;
                // Example with 14 slots and 13 values: offset is 2, so i runs from 12 down to 0
                // and j from 12 down to 0, leaving slot 13 hidden.
                for (int i = mHandList.Length - offset, j = mHandValues.Count - 1; i >= 0 && j >= 0; i--, j--)
                {
                    mHandList[i].SetValue(mHandValues[j].value);
					mHandList[i].SetXueZhanQueState(mHandValues[j].isXueZhanQueType);
                }
            }
            else
            {
                int offset = mHandCount % 3 == 2 ? 1 : 2;
                for (int i = mHandList.Length - offset, j = 0; i >= 0 && j < mHandCount; i--, j++)
                {

                       // Count mode draws every filled slot with the same fixed value, since the
                       // real tiles are not known.
                       mHandList[i].SetValue(55);

                }
            }
        }
        /// <summary>
        /// Shifts every slot one place left, copying value and que state from its right neighbour,
        /// then puts the new value in the last slot. The first slot's old value is dropped.
        /// </summary>
        public void RefreshHandle(byte value)
        {
            for (int i = 0; i < mHandList.Length - 1; i++)
            {
				mHandList[i].Hide();
                mHandList[i].SetValue(mHandList[i + 1].value);
				mHandList[i].SetXueZhanQueState(mHandList[i+1].GetXueZhanState());
            }
            mHandList[mHandList.Length - 1].SetValue(value);
            AddSafeList(value, mHandList[mHandList.Length - 1]);
        }
        /// <summary>
        /// Only a value found in SafeValues is recorded; it is added to both lists and written to
        /// the given tile object, and both lists are re-sorted.
        /// </summary>
        public void AddSafeList(byte value, XueLiuMahJong mj)
        {


            foreach (byte v in SafeValues)
            {
                if (value == v)
                {
                    mSafeList.Add(new XueLiuMJValue(value));
                    mj.SetValue(value);
                    mSafe.Add(mj);
                }

            }
            mSafeList.Sort();
            mSafe.Sort();
        }
        /// <summary>
        /// Appends every SafeValues entry to mSafeList; a second call appends them again.
        /// </summary>
        public void AddSafeValue()
        {
            for (int i = 0; i < SafeValues.Length; i++)
            {
                mSafeList.Add(new XueLiuMJValue(SafeValues[i]));
            }
            mSafe.Sort();
            mSafeList.Sort();

        }
        public void FirstPlay(bool isfirst)
        {
            firstplay = isfirst;
        }
        /// <summary>
        /// Only a value found in HuaPaiValues is recorded, both in mHuaPaiValues and by writing it
        /// into the given tile object.
        /// </summary>
        public void AddHuaPaiList(byte value, XueLiuMahJong mahj)
        {
            foreach (byte v in HuaPaiValues)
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

        #region private methods

        /// <summary>
        /// Collects the tile component of every direct child, adding one where missing, and sets
        /// each child active or inactive as asked. An empty container returns null, which the
        /// callers check before looping.
        /// </summary>
        private XueLiuMahJong[] GetChilds(Transform trans, bool active)
        {
            if (trans.childCount == 0)
            {
                return null;
            }
            // The container itself is always activated so that its children's own active state
            // decides what shows.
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
        /// Adds a fresh group component of type T to each child, initialises it and hides it. The
        /// container is activated so the groups can show later one by one.
        /// </summary>
        private T[] GetGroup<T>(Transform trans) where T: XueLiuMahJongGroup
        {
            trans.gameObject.SetActive(true);
            T[] target = new T[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                target[i] = trans.GetChild(i).gameObject.AddComponent<T>();
                target[i].Init();
                target[i].gameObject.SetActive(false);
            }
            return target;
        }

        #endregion

        #region MJGroup

        #region Chi
        /// <summary>
        /// The whole sequence goes into the next group, but only pai2 and pai3 leave the hand.
        /// </summary>
        public void SetChi(byte pai1, byte pai2, byte pai3, int dir)
        {
            SetGroupValue(dir, mGangList, pai1, pai2, pai3);
            RemoveHandleValue(pai2, pai3);
        }
        #endregion

        #region Peng
		/// <summary>
		/// A pong shows three copies and takes two from the hand.
		/// </summary>
		public void SetPeng(byte pai,int dir)
		{
			SetGroupValue(dir, mGangList, pai, pai, pai);
			RemoveHandleValue(pai, pai);
		}
        #endregion
        #region Gang
		/// <summary>
		/// An exposed kong shows four copies and takes three from the hand.
		/// </summary>
		public void SetGang(byte pai, int dir)
		{
            SetGroupValue(dir, mGangList, pai, pai, pai, pai);
            RemoveHandleValue(pai, pai, pai);
		}
        #endregion
        #region AnGang
        /// <summary>
        /// A concealed kong uses mAnGangList, is always drawn with GroupDirection.ToTop, and takes
        /// all four copies from the hand.
        /// </summary>
        public void SetAnGang(byte pai)
        {
            SetGroupValue(mAnGangList, pai, pai, pai, pai);
            RemoveHandleValue(pai, pai, pai, pai);
		}
        #endregion
        #region BuGang
        /// <summary>
        /// Upgrades the first exposed group whose value matches, then removes the added tile from
        /// the hand and redraws. No match leaves the groups unchanged but the tile is still
        /// removed.
        /// </summary>
        public void SetBuGang(byte value)
        {
            for (int i = 0; i < mGangList.Length; i++)
            {
				if(mGangList[i].value == value){
					mGangList[i].BuGang(value);
					break;
				}
			}
	
            RemoveHandleValue(value);
            RefreshHandleCards();
        }
        #endregion

        #region AutoDisplayAnGang
        /// <summary>
        /// Reveals one concealed kong per call: the first that is used and not yet displayed.
        /// </summary>
        public void DisplayAnGang()
        {
            for (int i = 0; i < mAnGangList.Length; i++)
            {
                if (mAnGangList[i].isUsed && !mAnGangList[i].isDisplay)
                {
                    mAnGangList[i].Display();
                    return;
                }
            }
        }
        #endregion

        #region QianGang

        /// <summary>
        /// Marks the first exposed group with this value as robbed. The tile leaves the hand only
        /// when the value count is 2 mod 3, meaning a drawn tile is still in it.
        /// </summary>
        public void CheckOwnGangPais (byte pai) 
        {
            for (int i = 0; i < mGangList.Length; i++)
            {
                if (mGangList[i].value == pai)
                {
                    mGangList[i].QiangGang();
                    break;
                }
            }
            if (mHandValues.Count % 3 == 2)
                RemoveHandleValue(pai);
            RefreshHandleCards();
        }
           
        #endregion
        #endregion

        #region HuANDHua


        public List<XueLiuMJValue> GetHuaPaiList
        {
            get { return mHuaPaiValues; }
        }
        /// <summary>
        /// Empties the flower value list, rewinds mBuHuaIndex and hides every flower slot with its
        /// value set to 0, which lets SetHuaPaiList treat each slot as free.
        /// </summary>
        public void IniteBuHuaList()
        {
            mHuaPaiValues.Clear();
            mBuHuaIndex = 0;
            if (mHuaPaiList != null && mHuaPaiList.Length > 0)
            {
                foreach(XueLiuMahJong mjs in mHuaPaiList)
                {
                    mjs.value = 0;
                    mjs.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Splits a server list into hand tiles and flowers. A 55 in pai means the hand is not this
        /// client's own, so the hand is not rebuilt or redrawn; values 1 to 34 are appended to the
        /// current hand and every nonzero hua is drawn as a flower.
        /// </summary>
        public void SetBuHua(byte[] hua,byte[] pai,byte self_feng)
        {
            bool selfpais = true;
            List<XueLiuMJValue> temphand = new List<XueLiuMJValue>();
            IniteBuHuaList();

            foreach (byte p in pai)
            {
                if (p == 55)
                {
                    selfpais = false;
                }
                else if (p > 0 && p < 35)
                {
                    mHandValues.Add(new XueLiuMJValue(p));
                }

            }
            foreach (byte m in hua)
            {
                if (m > 0)
                {
                    mHuaPaiValues.Add(new XueLiuMJValue(m));
                }
            }
            mHuaPaiValues.Sort();
            HuaPaiListSort(mHuaPaiValues, self_feng, selfpais);
            // For the own hand, values of 35 and above are dropped, then the list is replaced,
            // sorted and redrawn.
            if (selfpais)
            {
                for (int i = 0; i < mHandValues.Count; i++)
                {
                    if (mHandValues[i].value < 35)
                    {
                        temphand.Add(mHandValues[i]);
                    }
                }
                mHandValues.Clear();
                mHandValues = temphand;
                mHandValues.Sort();
                RefreshHandleCards();
            }
        }
        /// <summary>
        /// Adds one flower and redraws the whole flower row in sorted order.
        /// </summary>
        public void AddToHuaPais(byte hua, byte self_feng = 0, bool self = false)
        {
            mHuaPaiValues.Add(new XueLiuMJValue(hua));
            mHuaPaiValues.Sort();
            HuaPaiListSort(mHuaPaiValues, self_feng, self);
        }
        /// <summary>
        /// Fills flower slots that hold 0, starting at mBuHuaIndex, reading values at the same
        /// advancing index. A slot that already holds a value is passed over while the index stays
        /// put.
        /// </summary>
        public void SetHuaPaiList(List<XueLiuMJValue> values)
        {
            if (values != null && values.Count > 0 && mHuaPaiList != null && mHuaPaiList.Length > 0)
            {
                for (int i = mBuHuaIndex; i < mHuaPaiList.Length; i++)
                {
                    if (mHuaPaiList[i].value == 0 && mBuHuaIndex < values.Count)
                    {
                        mHuaPaiList[i].SetValue(values[mBuHuaIndex].value);
                        mBuHuaIndex = mBuHuaIndex + 1;
						Debug.Log("huapailist : " + values.Count + "花" + mHuaPaiList[i].value);
                    }
                }
            }
        }
        /// <summary>
        /// Writes each value into the slot of the same index and flags a slot when its value equals
        /// self_feng + 7 or self_feng + 11; with self_feng 1, values 8 and 12 are flagged. The self
        /// and ownfeng parameters are not read.
        /// </summary>
        public void HuaPaiListSort(List<XueLiuMJValue> values, byte self_feng = 0, bool self = false, bool ownfeng = false)
        {
            int i;
            if (values != null && values.Count > 0 && mHuaPaiList != null && mHuaPaiList.Length > 0)
            {
                for (i = 0; i < values.Count; i++)
                {
                    mHuaPaiList[i].SetValue(values[i].value);
                    if (self_feng + 7 == values[i].value || self_feng + 11 == values[i].value)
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
        /// <summary>
        /// Walks the hand slots left to right and the flag values in order, flagging a slot only
        /// when it matches the next flag still unmatched. Hand [2,5,5,9] with flags [5,9] flags
        /// slots 1 and 3, so flags must come in hand order.
        /// </summary>
        public void SetMJhuanFlag(byte[] huanflags)
        {
            int j = 0;
            for (int i = 0; i < mHandList.Length; i++)
            {
                if (j < huanflags.Length && mHandList[i].value == huanflags[j])
                {
                    mHandList[i].SetHuanFlag(true);
                    j = j + 1;

                }
                else
                {
                    mHandList[i].SetHuanFlag(false);
                }
            }
        }
        public void HideHuanFlag()
        {
            foreach(XueLiuMahJong m in mHandList)
            {
                m.SetHuanFlag(false);
            }
        }
        /// <summary>
        /// Adds the received swap tiles to the hand, then re-sorts and redraws.
        /// </summary>
        public void HuanPaiSetValue(byte[] values)
        {
            RevertHuanPai(values);
        }

        /// <summary>
        /// Takes the chosen tiles out of the hand, adds the received ones, then re-sorts everything
        /// and redraws.
        /// </summary>
        public void RevertHuanPai(List<XueLiuMJValue> select_pais, byte[] huan_pais)
        {
            foreach (XueLiuMJValue m in select_pais)
            {
                RemoveHandleValue(m.value);
            }
            foreach (byte pai in huan_pais)
            {
                AddHandleValue(pai);
            }
            SortHandleValues(true);
            RefreshHandleCards();
        }
        public void RevertHuanPai(byte[] huan_pais)
        {
            foreach (byte pai in huan_pais)
            {
                AddHandleValue(pai);
            }
            SortHandleValues(true);
            RefreshHandleCards();
        }
        /// <summary>
        /// Adds each value to the selection, shows it in the next swap slot, removes one matching
        /// tile from the hand and redraws. Nothing happens once three tiles are already chosen.
        /// </summary>
        public void HuanPaiSelect(params byte[] select_value)
        {
            Debug.Log("huanpaiselect");
            if (mSelectHuanValues != null && mSelectHuanValues.Count < 3 && select_huan_num < 3)
            {
                for (int i = 0; i < select_value.Length; i++)
                {
                    mSelectHuanValues.Add(new XueLiuMJValue(select_value[i]));
                    mHuanPaiList[select_huan_num].SetValue(select_value[i]);
                    select_huan_num += 1;

                    XueLiuMJValue found = mHandValues.Find(delegate(XueLiuMJValue mj)
                    {
                        return mj.value == select_value[i];
                    });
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
        /// Rebuilds the selection from a fixed-position array: value i goes to swap slot i, and
        /// zero entries are skipped with their slot left as it was. One matching hand tile is
        /// removed per value, then the hand is sorted and redrawn once.
        /// </summary>
        public void HuanPaiSelectNew(byte[] select_value, bool isClear)
        {
            if (isClear)
            {
                mSelectHuanValues.Clear();
            }
            for (int i = 0; i < select_value.Length; i++)
            {
                if (select_value[i] > 0)
                {
                    mSelectHuanValues.Add(new XueLiuMJValue(select_value[i]));
                    mHuanPaiList[i].SetValue(select_value[i]);
                    XueLiuMJValue found = mHandValues.Find(delegate(XueLiuMJValue mj)
                    {
                        return mj.value == select_value[i];
                    });
                    if (found != null)
                    {
                        mHandValues.Remove(found);

                    }
                }
            }


            mHandValues.Sort();
            RefreshHandleCards();
        }
        /// <summary>
        /// Only re-sorts and redraws; the selected tiles are taken out of mHandValues when they are
        /// chosen.
        /// </summary>
        public void RemoveSelectedHuanPai()
        {

            mHandValues.Sort();
            RefreshHandleCards();
        }
        /// <summary>
        /// Always returns three bytes; unchosen positions stay 0.
        /// </summary>
        public byte[] GetSelectHuanPai()
        {
            byte[] select_huanpai = new byte[3];

            for (int i = 0; i < mSelectHuanValues.Count; i++)
            {
                select_huanpai[i] = mSelectHuanValues[i].value;
                Debug.Log("SELECT PAI :" + select_huanpai[i]);
            }
            return select_huanpai;
        }
        /// <summary>
        /// Hides the swap slots and forgets the selection, then moves the swap object to the seat
        /// given by pos (0 leaves it where it is).
        /// </summary>
        public void ClearSelectHuanPai(byte pos = 0)
        {
            if (mHuanPaiList != null && mHuanPaiList.Length > 0)
            {
                foreach (XueLiuMahJong m in mHuanPaiList)
                {
                    m.Hide();
                }
                mSelectHuanValues.Clear();
                select_huan_num = 0;
            }

            ResetPlayerHuanPaiPos(pos);
        }
        /// <summary>
        /// Like ClearSelectHuanPai but keeps mSelectHuanValues and select_huan_num.
        /// </summary>
        public void HideSelectHuanPai(byte pos = 0)
        {
            if (mHuanPaiList != null && mHuanPaiList.Length > 0)
            {
                foreach (XueLiuMahJong m in mHuanPaiList)
                {
                    m.Hide();
                }
            }
            ResetPlayerHuanPaiPos(pos);
        }
        /// <summary>
        /// Sets every swap slot to value 0.
        /// </summary>
        public void ShowSelectHuanPai()
        {
            if (mHuanPaiList != null && mHuanPaiList.Length > 0)
            {
                foreach (XueLiuMahJong m in mHuanPaiList)
                {
                    m.SetValue(0);
                }
            }
        }
        /// <summary>
        /// Shows the swap direction text for dir 0 (clockwise), 1 (counter-clockwise) or 2
        /// (opposite seat); any other dir leaves the label empty.
        /// </summary>
        public void SetUserHuanDirection(byte dir)
        {

            if (null == _huandirection) return;	//如果换牌表示为null，则返回
            if (!hashuan) return;			//如果没有换牌，则返回
            _huandirection.SetActive(true);
            _huandirection.GetComponent<UILabel>().text = string.Empty;
            switch (dir)
            {
                case 0:
                    _huandirection.GetComponent<UILabel>().text = "顺时针";
                    break;
                case 1:
                    _huandirection.GetComponent<UILabel>().text = "逆时针";
                    break;
                case 2:
                    _huandirection.GetComponent<UILabel>().text = "对家换";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Copies the chosen tiles into the completed-swap slots in order and marks that a swap
        /// took place.
        /// </summary>
        public void ShowOwnHPcompleta()
        {
            if (mSelectHuanValues != null && mSelectHuanValues.Count > 0)
            {
                for (int i = 0; i < mSelectHuanValues.Count; i++)
                {
                    mHuanPaiCompleta[i].SetValue(mSelectHuanValues[i].value);
                    hashuan = true;
                }
            }
        }
        /// <summary>
        /// Shows received swap tiles by array position; zero entries leave their slot unchanged and
        /// do not set hashuan.
        /// </summary>
        public void RefreshShowOwnHPcompleta(byte[] huanpais)
        {
            if (huanpais != null && huanpais.Length > 0)
            {

                for (int i = 0; i < huanpais.Length; i++)
                {
                    if (huanpais[i] > 0)
                    {
                        mHuanPaiCompleta[i].SetValue(huanpais[i]);
                        hashuan = true;
                    }
                }
            }
        }
        /// <summary>
        /// Hides the completed-swap slots and clears and hides the direction label; hashuan keeps
        /// its value.
        /// </summary>
        public void ResetOwnHuanPai()
        {
            if (mHuanPaiCompleta != null && mHuanPaiCompleta.Length > 0)
            {
                for (int i = 0; i < mHuanPaiCompleta.Length; i++)
                {
                    mHuanPaiCompleta[i].Hide();
                }
            }
            _huandirection.GetComponent<UILabel>().text = "";
            _huandirection.SetActive(false);
        }
        /// <summary>
        /// Reconnect path: writes each nonzero tile to both the selection and completed slots at
        /// the same index.
        /// </summary>
        public void ReplayOwnHuanPai(byte[] pai)
        {
            for (int i = 0; i < pai.Length; i++)
            {
                if (pai[i] > 0)
                {
                    mHuanPaiList[i].SetValue(pai[i]);
                    mHuanPaiCompleta[i].SetValue(pai[i]);
                }
            }

        }
        /// <summary>
        /// Moves the swap object to a seat anchor and clears its rotation: 1 last, 2 self, 3 next,
        /// 4 top. pos 0 returns early.
        /// </summary>
        public void ResetPlayerHuanPaiPos(byte pos)
        {
            if (pos == 0)
            { return; }
            if (pos == 1)
            {
                temp_pos = mposition_last.transform.localPosition;
            }
            else if (pos == 2)
            {
                temp_pos = mposition_self.transform.localPosition;
            }
            else if (pos == 3)
            {
                temp_pos = mposition_next.transform.localPosition;
            }
            else if (pos == 4)
            {
                temp_pos = mposition_top.transform.localPosition;
            }
            mHuanPaiObj.transform.localPosition = temp_pos;
            mHuanPaiObj.transform.localEulerAngles = Vector3.zero;
        }
        /// <summary>
        /// Tweens the swap object from its current seat to the seat that receives it. For a given
        /// pos, dir 0 turns -90 degrees, dir 1 turns 90 and dir 2 keeps 0; an unknown dir sends it
        /// to the origin unrotated. Rotation takes 1 second and the move 1.5 seconds.
        /// </summary>
        public void AnimationHuanPai(byte dir, byte pos)
        {
            Vector3 destin_pos = new Vector3(0f,0f,0f);
            Vector3 rotate = new Vector3(0f, 0f, 0f);
            switch (dir)
            {
                case 0:
                    //顺时针
                    if (pos == 1)
                    {
                        destin_pos = mposition_top.transform.localPosition;
                        rotate = new Vector3(0f, 0f, -90f);
                    }
                    else if (pos == 2)
                    {
                        destin_pos = mposition_last.transform.localPosition;
                        rotate = new Vector3(0f, 0f, -90f);
                    }
                    else if (pos == 3)
                    {
                        destin_pos = mposition_self.transform.localPosition;
                        rotate = new Vector3(0f, 0f, -90f);
                    }
                    else if (pos == 4)
                    {
                        destin_pos = mposition_next.transform.localPosition;
                        rotate = new Vector3(0f, 0f, -90f);
                    }
                    break;
                case 1:
                    //逆时针
                    if (pos == 1)
                    {
                        destin_pos = mposition_self.transform.localPosition;
                        rotate = new Vector3(0f, 0f, 90f);
                    }
                    else if (pos == 2)
                    {
                        destin_pos = mposition_next.transform.localPosition;
                        rotate = new Vector3(0f, 0f, 90f);
                    }
                    else if (pos == 3)
                    {
                        destin_pos = mposition_top.transform.localPosition;
                        rotate = new Vector3(0f, 0f, 90f);
                    }
                    else if (pos == 4)
                    {
                        destin_pos = mposition_last.transform.localPosition;
                        rotate = new Vector3(0f, 0f, 90f);
                    }
                    break;
                case 2:
                    //对家换
                    if (pos == 1)
                    {
                        destin_pos = mposition_next.transform.localPosition;
                        rotate = new Vector3(0f, 0f, 0f);
                    }
                    else if (pos == 2)
                    {
                        destin_pos = mposition_top.transform.localPosition;
                        rotate = new Vector3(0f, 0f, 0f);
                    }
                    else if (pos == 3)
                    {
                        destin_pos = mposition_last.transform.localPosition;
                        rotate = new Vector3(0f, 0f, 0f);
                    }
                    else if (pos == 4)
                    {
                        destin_pos = mposition_self.transform.localPosition;
                        rotate = new Vector3(0f, 0f, 0f);
                    }
                    break;
            }
			mHuanPaiObj.transform.DOLocalRotate(rotate, 1f);
			mHuanPaiObj.transform.DOLocalMove(destin_pos,1.5f);

        }
        /// <summary>
        /// Accepts the selection only when it holds exactly three tiles from one range: 9 or below,
        /// 10 to 18, or 19 to 27. [3,7,9] passes, [3,12,20] fails, and a failure clears the
        /// selection. The pair time 2 with cur_time 1 returns true before any check.
        /// </summary>
        public bool CompareHuanPaiValues(byte time, byte cur_time)
        {
            bool ok = false;
            if (time == 2 && cur_time == 1)
            {
                return true;
            }
            if (mSelectHuanValues == null || mSelectHuanValues.Count < 3)
            {
                ok = false;
            }
            if (mSelectHuanValues != null && mSelectHuanValues.Count == 3)
            {
                if ((mSelectHuanValues[0].value <= 9) && (mSelectHuanValues[1].value <= 9) && (mSelectHuanValues[2].value <= 9))
                {
                    ok = true;

                }
                if ((mSelectHuanValues[0].value <= 18) && (mSelectHuanValues[0].value >= 10) &&
                            (mSelectHuanValues[1].value <= 18) && (mSelectHuanValues[2].value <= 18) &&
                            (mSelectHuanValues[1].value >= 10) && (mSelectHuanValues[2].value >= 10))
                {
                    ok = true;
                }
                if ((mSelectHuanValues[0].value <= 27) && (mSelectHuanValues[0].value >= 19) &&
                            (mSelectHuanValues[1].value <= 27) && (mSelectHuanValues[2].value <= 27) &&
                            (mSelectHuanValues[1].value >= 19) && (mSelectHuanValues[2].value >= 19))
                {
                    ok = true;
                }
            }
            if (!ok)
            {

                ClearSelectHuanPai();
            }

            return ok;
        }


        #endregion Huan&hua
        /// <summary>
        /// Counts hand tiles and enabled exposed groups per value range and returns true only when
        /// all three ranges (1 to 9, 10 to 18, 19 to 27) occur. Each group counts once however many
        /// tiles it shows.
        /// </summary>
        public bool UserHasZhu()
        {

            bool hasZhu = false;
            int wan = 0;
            int tiao = 0;
            int tong = 0;
            foreach (XueLiuMJValue m in mHandValues)
            {
                if (m.value <= 9 && m.value > 0)
                {
                    wan++;
                }
                else if (m.value >= 10 && m.value <= 18)
                {
                    tong++;
                }
                else if (m.value >= 19 && m.value <= 27)
                {
                    tiao++;
                }
            }
            foreach (XueLiuMahJongGroup m in mGangList)
            {
                if (m.GetMJEnabled())
                {
                    if (m.value <= 9 && m.value > 0)
                    {
                        wan++;
                    }
                    else if (m.value >= 10 && m.value <= 18)
                    {
                        tong++;
                    }
                    else if (m.value >= 19 && m.value <= 27)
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
        /// Flags every hand slot showing the value, so duplicates are all flagged.
        /// </summary>
        public void SetWaitTingPais(byte value)
        {
            for (int i = 0; i < mHandList.Length; i++)
            {
                if (mHandList[i].value == value)
                {
                    mHandList[i].SetFlag(true);
                }
            }
        }
        /// <summary>
        /// Does nothing in count mode; otherwise clears every slot's flag.
        /// </summary>
        public void ResetWaitTingFlag()
        {
            if (mAssignMode == AssignMode.SetCount) return;
            for (int i = 0; i < mHandList.Length; i++)
            {
                
				 mHandList[i].SetFlag(false);

            }
        }
        /// <summary>
        /// Lowers the count of the first entry for the value and drops the entry once none is left.
        /// The break is needed because the list is changed while it is being walked.
        /// </summary>
        public void SubTingValuesOnHu(byte value)
        {
            byte reduce_value = 1;
            foreach (byte[] m in mTingValues)
            {

                if (m[0] == value)
                {
                    m[1] -= reduce_value;
                    if (m[1] == 0) mTingValues.Remove(m);
                    break;
                }
            }

        }       
        public void ClearTingPaiValues()
        {
            mTingValues.Clear();
        }
        public void NewClearTingPaiValues()
        {
			mtemp_tings.Clear ();
        }
        /// <summary>
        /// Packs one waiting entry as [m_value, m_number, m_score, waitvalue]; OnPressMJOrTingBtn
        /// matches index 3 and shows indices 0 and 1.
        /// </summary>
        public void AddToTingPais(byte waitvalue, byte m_value, byte m_number, byte m_score)
        {
            byte[] ting = new byte[4];

            ting[0] = m_value;
            ting[1] = m_number;
            ting[2] = m_score;
            ting[3] = waitvalue;
            mTingValues.Add(ting);
        }
        public void NewAddTingPais(byte m_value, byte m_count)
        {
            byte[] ting = new byte[2];
            ting[0] = m_value;
            ting[1] = m_count;
            Debug.Log("听牌值：" + m_value + "   剩余：" + m_count + " 张");
            mtemp_tings.Add(ting);
        }
        public void AddToWaitTingPais(byte wait_ting_value)
        {
            mWaitTingValues.Add(wait_ting_value);
        }
        /// <summary>
        /// Returns whether the value is one of the recorded hand values for which waiting data
        /// exists.
        /// </summary>
        public bool SetUserTingPaiBtn(byte value)
        {
            for (int i = 0; i < mWaitTingValues.Count; i++)
            {
                if (mWaitTingValues[i] == value)
                {
                    return true;
                }

            }
            return false;
        }
        public void ClearWaitTingPais()
        {
            mWaitTingValues.Clear();
        }

        /// <summary>
        /// Lists the waiting tiles for the pressed hand value: entries whose index 3 equals
        /// press_mj are shown with their counts in slot order, and their counts are summed. The
        /// grid and label are shown only when something matched, according to show_tings.
        /// </summary>
        public void OnPressMJOrTingBtn( byte press_mj, bool show_tings)
        {
            int num = 0;
            int tingIndex = 0;
            byte totalnum = 0;
            bool hasting = false;
            
			// The grid is recentred on x before clearing so each press starts from the same spot.
			GridTing.localPosition = new Vector3(0f, GridTing.localPosition.y, 0f);
			ClearTingPai();
            if (mWaitTingValues != null && mWaitTingValues.Count > 0)
            {
                for (int i = 0; i < mWaitTingValues.Count; i++)
                {
                    if (mTingValues != null && mTingValues.Count > 0)
                    {
                        for (int j = 0; j < mTingValues.Count; j++)
                        {
                            // An entry is shown once for each recorded wait value equal to
                            // press_mj.
                            if (press_mj == mTingValues[j][3] && mWaitTingValues[i] == mTingValues[j][3])
                            {
                                mTingList[tingIndex].SetValue(mTingValues[j][0]);
                                mTingList[tingIndex].SetNumber(mTingValues[j][1]);
                                tingIndex += 1;
                                num++;
                                totalnum += mTingValues[j][1];
                                hasting = true;
                            }
                        }
                    }


                }
                if (hasting)
                {
                    GridTing.gameObject.SetActive(show_tings);
                    ting_count.gameObject.SetActive(show_tings);
                    GridTing.localPosition = new Vector3(0f, GridTing.localPosition.y, 0f);
                }

                // The label text is updated even when nothing matched, while the label stays
                // hidden.
                ting_count.text = "共" + totalnum + "张";

                if (GridTing != null && GridTing.childCount > 0 && num > 0)
                {
                    UISprite sprite = GridTing.GetComponent<UISprite>();
                    // The backing sprite widens 110 per tile plus 80; three tiles give 410 by 260.
                    sprite.SetDimensions(num * 110 + 80, 260);

                    ResetTingPaiPos(num);
                }
            }
        }
        /// <summary>
        /// Draws mtemp_tings entry i into slot i, skipping entries whose tile value is 0, and sums
        /// their counts. It leaves the grid and label hidden as ClearTingPai left them;
        /// PressTingObj is the method here that shows them.
        /// </summary>
        public void NewRefreshTingPais()
        {
            int num = 0;
            byte totalnum = 0;
            ClearTingPai();
            if (mtemp_tings != null && mtemp_tings.Count > 0)
            {
                for (int i = 0; i < mtemp_tings.Count; i++)
                {
                    if (mtemp_tings[i][0] > 0)
                    {
                        mTingList[i].SetValue(mtemp_tings[i][0]);
                        mTingList[i].SetNumber(mtemp_tings[i][1]);
                        num++;
                        totalnum += mtemp_tings[i][1];
                    }
                }
                ting_count.text = "共" + totalnum + "张";
                if (GridTing != null && GridTing.childCount > 0 && num > 0)
                {
                    UISprite sprite = GridTing.GetComponent<UISprite>();
                    sprite.SetDimensions(num * 110 + 80, 260);
                    ResetTingPaiPos(num);
                }
            }
        }

        private void ResetTingPaiPos(int ting_count)
        {
            // Centres the tiles on a 100 step. An odd count of 3 starts at -100 (-100, 0, 100). An
            // even count of 4 starts at -150 (-150..150).
            int startPosX = ting_count % 2 == 0 ? ting_count / 2 * (-100) + 50 : (ting_count - 1) / 2 * (-100);//根据我家亭的张数计算起始位置
            for (int i = 0; i < ting_count; i++)
            {
                Vector3 pos = mTingList[i].transform.localPosition;

                pos.x = startPosX + i * 100;
                mTingList[i].gameObject.transform.localPosition = pos;
            }
        }
        /// <summary>
        /// Replaces the temporary list with one entry; NewRefreshTingPais reads only its first two
        /// bytes.
        /// </summary>
        public void XuWanTingPais(byte[] tings)
        {
            mtemp_tings.Clear();
            mtemp_tings.Add(tings);
        }
        
		/// <summary>
		/// Hides every waiting slot together with the grid and count label.
		/// </summary>
		public void ClearTingPai()
		{
			for(int i=0;i<mTingList.Length;i++)
			{
				mTingList[i].Hide();
			}

			GridTing.gameObject.SetActive(false);
			ting_count.gameObject.SetActive(false);
		}

        public void NewClearTingPai()
        {

            for (int i = 0; i < mTingList.Length; i++)
            {
                mTingList[i].Hide();
            }
            GridTing.gameObject.SetActive(false);
            ting_count.gameObject.SetActive(false);
        }

        public void HideWaitTingObj()
        {

            GridTing.gameObject.SetActive(false);
            ting_count.gameObject.SetActive(false);
        }
		public void PressTingObj(bool status)
		{
			GridTing.gameObject.SetActive(status);
			ting_count.gameObject.SetActive(status);
		}

        /// <summary>
        /// Appends the winning tile and its direction, then redraws both lists. For this player's
        /// own seat the hand colliders, except the last slot, are turned off.
        /// </summary>
        public void SetUersHuPaiValues(byte value, bool self, byte hu_direction)
        {
            if (value > 0)
            {
                mHuValues.Add(new XueLiuMJValue(value));
                RefreshHuPais(mHuValues);
                mhudirections.Add(hu_direction);
                RefreshHuPaisDirection(mhudirections);
            }
            SetHuStateHandPai(self, false);
        }

        /// <summary>
        /// Turns the collider of every hand slot on or off, the last slot included; other seats are
        /// skipped.
        /// </summary>
        public void SetHandPaiState(bool self, bool nomal_state)
        {
            if (!self)
            { return; }
            Debug.LogError("======SetHandPaiState===hand length:" + mHandList.Length);
            for (int i = 0; i < mHandList.Length; i++)
            {
                mHandList[i].SetBoxEnable(nomal_state);
            }

        }
        /// <summary>
        /// Same as SetHandPaiState but leaves the last slot untouched.
        /// </summary>
        private void SetHuStateHandPai(bool self, bool nomal_state)
        {
            if (!self)
            { return; }
            for (int i = 0; i < mHandList.Length - 1; i++)
            {
                mHandList[i].SetBoxEnable(nomal_state);
            }

        }
        /// <summary>
        /// Value i goes to slot i, and a slot is rewritten only when its value differs.
        /// </summary>
        private void RefreshHuPais(List<XueLiuMJValue> values)
        {
            if (values != null && values.Count > 0 && mHuList != null && mHuList.Length > 0)
            {
                for (int i = 0; i < values.Count; i++)
                {
                    if (mHuList[i].value != values[i].value)
                    {
                        mHuList[i].SetValue(values[i].value);

                    }
                }
            }
        }
        /// <summary>
        /// Direction 1 points the arrow at 90 degrees, 3 at -90 and 4 at 0; any other value hides
        /// the arrow.
        /// </summary>
        private void RefreshHuPaisDirection(List<byte> dirctions)
        {
            if (dirctions != null && dirctions.Count > 0 && mHuList != null && mHuList.Length > 0)
            {

                for (int i = 0; i < dirctions.Count; i++)
                {


                    switch (dirctions[i])
                    {
                        case 1:
                            mHuList[i].SetArrow(true, new Vector3(0f, 0f, 90f));
                            break;
                        case 3:
                            mHuList[i].SetArrow(true, new Vector3(0f, 0f, -90f));
                            break;
                        case 4:
                            mHuList[i].SetArrow(true, new Vector3(0f, 0f, 0f));
                            break;
                        default:
                            mHuList[i].SetArrow(false, new Vector3(0f, 0f, 0f));
                            break;

                    }


                }
            }
        }
        /// <summary>
        /// Writes 42 to every slot and hides it, so RefreshHuPais sees a difference and rewrites a
        /// slot that gets a different value.
        /// </summary>
        public void ResetHuPaiList()
        {

            if (mHuList != null && mHuList.Length > 0)
            {
                for (int i = 0; i < mHuList.Length; i++)
                {
                    mHuList[i].SetValue(42);
                    mHuList[i].Hide();
                }
            }
            mHuValues.Clear();
        }






        /// <summary>
        /// Removes a tile, fully re-sorts, redraws and clears the waiting flags.
        /// </summary>
        public void RemoveValueFromHand(byte value)
        {
            RemoveHandleValue(value);
            SortHandleValues(true);
            RefreshHandleCards();
            ResetWaitTingFlag();
        }
        public void SetUersHuPaiScore(int score)
        {

        }

        public void SetGroupValue(int dir, XueLiuMahJongGroup[] ary, params byte[] values)
        {
            SetGroupValue((GroupDirection)dir, ary, values);
        }

        public void SetGroupValue(XueLiuMahJongGroup[] ary,params byte[] values)
        {
            SetGroupValue(GroupDirection.ToTop, ary, values);
        }

        /// <summary>
        /// Fills the group at mGroupIndex and advances it; once the index passes the array's end
        /// the call does nothing.
        /// </summary>
        public void SetGroupValue(GroupDirection dir, XueLiuMahJongGroup[] ary, params byte[] values)
        {
            if (mGroupIndex >= ary.Length)
            {
                return;
            }
            ary[mGroupIndex].SetValue(dir, values);
            mGroupIndex++;
        }


        /// <summary>
        /// Discards a tile: leaves the hand, full sort with que tiles last, redraw, shows it as the
        /// put tile and clears waiting flags.
        /// </summary>
        public void OutCard(byte value)
        {


            RemoveHandleValue(value);
            SortHandleValues(true);
            RefreshHandleCards();
            mPutCard.SetValue(value);

            ReSetWaitFlag();
        }
        public void ReSetWaitFlag()
        {
            for (int i = 0; i < mHandList.Length; i++)
            {
                
				 mHandList[i].SetFlag(false);
            }
        }
        /// <summary>
        /// Uses a plain sort, so que tiles are not moved to the end here.
        /// </summary>
        public void OutHuaCard(byte value)
        {
            RemoveHandleValue(value);
            mHandValues.Sort();
            RefreshHandleCards();
        }
        /// <summary>
        /// Reconnect path: rebuilds the flower row from a fresh list, skipping zeros.
        /// </summary>
        public void SetOutHua(byte[] huas, byte self_feng = 0, bool self = false)
        {
            IniteBuHuaList();

            foreach (byte p in huas)
            {
                if (p != 0)
                {
                    mHuaPaiValues.Add(new XueLiuMJValue(p));
                    Debug.Log("断线续玩读取花牌:::: " + p);
                }
            }
            mHuaPaiValues.Sort();
            HuaPaiListSort(mHuaPaiValues, self_feng, self);
        }
        public void SetOutCard(byte value)
        {
            mPutCard.SetValue(value);
        }

        /// <summary>
        /// Returns the value that was shown before hiding it.
        /// </summary>
        public byte HideOutCard()
        {
            byte result = mPutCard.value;
            mPutCard.Hide();
            return result;
        }

        /// <summary>
        /// Disables the colliders of at most two slots holding either value, taking the first two
        /// matches from the left. Open-hand mode does nothing.
        /// </summary>
        public void SetActiveUserHand(byte pai1, byte pai2)
        {
            if (mMode == MahJongMode.MingPai) return;
            List<int> findValues = new List<int> { -1, -1 };
            int index = 0;
            for (int i = 0; i < mHandList.Length; i++)
            {
                if (mHandList[i].value == pai1 || mHandList[i].value == pai2)
                {
                    findValues[index++] = i;
                    if (index == 2) break;
                }
            }
            foreach (int i in findValues)
            {
                if (i >= 0)
                {
                	mHandList[i].SetBoxEnable(false);
                }
            }

        }
        
        
        /// <summary>
        /// Disables every slot matching each value. When both values are the same the second pass
        /// would repeat the first, so the loop stops after one.
        /// </summary>
        public void ReSetActiveUserHand(byte[] pai)
        {

            for (int j = 0; j < pai.Length; j++)
            {
                foreach (XueLiuMahJong m in mHandList)
                {
                    if (m.value == pai[j])
                    {
                        m.SetBoxEnable(false);
                    }
                }
                if (pai.Length == 2 && pai[0] == pai[1])
                {
                    break;
                }
            }

        }
        //排列桌面牌
         

        public void SetPool(byte[] values)
        {
 
            List<byte> poolcard = new List<byte>(values);
            List<byte> huaps = new List<byte>(HuaPaiValues);
            // Flower values are removed from the copy so they never take a pool slot.
            RemoveHuaOfPoolCards(poolcard, huaps);         
            for (int i = 0; i < poolcard.Count; i++)
            {
                mPoolList[i].SetValue(poolcard[i]);
            }
            // The next AddToPool or SetPoolLast writes right after the last tile placed.
            mPoolIndex = poolcard.Count;
        }

        /// <summary>
        /// 过滤桌面花牌
        /// </summary>
        /// <param name="pools"></param>
        /// <param name="huapais"></param>
        void RemoveHuaOfPoolCards(List<byte> pools, List<byte> huapais)
        {
            // Stepping i back after Remove keeps the next element from being skipped.
            for (int i = 0; i < pools.Count; i++)
            {
                foreach (byte hua in huapais)
                {
                    if (pools[i] == hua)
                    {
                        pools.Remove(pools[i]);
                        i--;
                        break;

                    }
                }
            }

        }

        /// <summary>
        /// The index is clamped to the last slot, so once the pool is full each new tile overwrites
        /// that slot.
        /// </summary>
        public void SetPoolLast(byte value)
        {
            mPoolIndex = mPoolIndex >= mPoolList.Length ? mPoolList.Length - 1 : mPoolIndex;
            mPoolList[mPoolIndex].SetValue(value);
            mPoolIndex += 1;
        }
        /// <summary>
        /// Places a discard like SetPoolLast and also calls OnPutCardOver on the Lua manager for
        /// the current scene with the slot's world position, before the index advances.
        /// </summary>
        public void AddToPool(byte value)
        {
            mPoolIndex = mPoolIndex >= mPoolList.Length ? mPoolList.Length - 1 : mPoolIndex;
            mPoolList[mPoolIndex].SetValue(value);

			string manager = isXueZhanMJ? "XueZhanMJManager":"XueLiuMJManager";
			LuaFramework.Util.CallMethod(manager,"OnPutCardOver",mPoolList[mPoolIndex].transform.position);

            mPoolIndex += 1;
        }

        /// <summary>
        /// Steps back one slot and hides it; at index 0 slot 0 is hidden and the index stays 0.
        /// </summary>
        public void RemovePool()
        {
            mPoolIndex = mPoolIndex == 0 ? 0 : mPoolIndex - 1;
            mPoolList[mPoolIndex].Hide();
        }

        /// <summary>
        /// World position of the last placed pool tile, or of slot 0 when the pool is empty.
        /// </summary>
        public Vector3 GetLastPoolPos()
        {
            int index = mPoolIndex - 1;
            index = index < 0 ? 0 : index;
            return mPoolList[index].transform.position;
        }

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

		public void SetHandleEnable(bool enable)
		{
		}

		public void SetSafeEnable(bool enable)
		{
		}
        public void SetMode(int value)
        {
            // Nothing changes when the mode is already set, so the hand array is not swapped again.
            MahJongMode mode = (MahJongMode)value;
            if (this.mMode != mode)
            {
                this.mMode = mode;
                switch (mMode)
                {
                    case MahJongMode.Normal:
                        {
                            mRoot.Find("mingpai").gameObject.SetActive(false);
                            mRoot.Find("hand").gameObject.SetActive(true);
                            mHandList = mNormalHands;
                        }
                        break;
                    case MahJongMode.MingPai:
                        {
                            mRoot.Find("hand").gameObject.SetActive(false);
                            mRoot.Find("mingpai").gameObject.SetActive(true);
                            mHandList = mMingPaiHands;
                        }
                        break;
                    default:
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
        /// The Lua table is turned into bytes and handled by SetMingPaiValues; open-hand mode
        /// ignores it.
        /// </summary>
        public void SetMingPaiByLuatable(LuaTable tab)
        {
            if (mMode == MahJongMode.MingPai)
            {
                return;
            }
            byte[] cards = Util.GetBytes(tab);
            SetMingPaiValues(cards);
        }

        /// <summary>
        /// Skips zero values and sorts all but the last, keeping the final entry where it arrived;
        /// open-hand mode ignores the call.
        /// </summary>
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
            mMingPaiValues.Sort(0, mMingPaiValues.Count - 1, null);
        }

        /// <summary>
        /// Hides the normal hand and right-aligns the open-hand values into the open-hand slots,
        /// stopping at whichever runs out first.
        /// </summary>
        public void DisplayMingPai()
        {
            SetCardsActive(mNormalHands, false);
            for (int i = mMingPaiHands.Length - 1, j = mMingPaiValues.Count - 1; i >= 0 && j >= 0; i--, j--)
            {
                mMingPaiHands[i].SetValue(mMingPaiValues[j].value);
            }
        }

        public void SetActiveMingPai()
        {
            if (_MingPaisObj != null)
            {
                _MingPaisObj.SetActive(true);
            }
        }

        /// <summary>
        /// Hides the last hand slot, appends the winning value, sorts the rest so the new value
        /// stays last, and shows it in the last open-hand slot. Returns that slot's world position.
        /// </summary>
        public Vector3 SetHuCard(byte value)
        {
            mHandList[mHandList.Length - 1].Hide();

            mMingPaiValues.Add(new XueLiuMJValue(value));
            mMingPaiValues.Sort(0, mMingPaiValues.Count - 1, null);
            mMingPaiHands[mMingPaiHands.Length - 1].SetValue(mMingPaiValues[mMingPaiValues.Count - 1].value);
            return mMingPaiHands[mMingPaiHands.Length - 1].transform.position;
        }

        /// <summary>
        /// Like SetHuCard but adds nothing; it shows the value already last in mMingPaiValues, and
        /// value is not read.
        /// </summary>
        public Vector3 Zimo(byte value)
        {
            mHandList[mHandList.Length - 1].Hide();
            mMingPaiHands[mMingPaiHands.Length - 1].SetValue(mMingPaiValues[mMingPaiValues.Count - 1].value);
            return mMingPaiHands[mMingPaiHands.Length - 1].transform.position;
        }







        /// <summary>
        /// Highlights every pool tile equal to value and passes the value on to each exposed group.
        /// </summary>
        public void SelectInPool(byte value)
        {
            for (int i = 0; i < mPoolList.Length; i++)
            {
                mPoolList[i].SpecialDisplay(mPoolList[i].value == value);
            }
            for (int i = 0; i < mGangList.Length; i++)
            {
                mGangList[i].SpecialDisplay(value);
            }
        }

        /// <summary>
        /// Clears the highlight by passing false to pool tiles and 0 to groups.
        /// </summary>
        public void ResetPool()
        {
            for (int i = 0; i < mPoolList.Length; i++)
            {
                mPoolList[i].SpecialDisplay(false);
            }
            for (int i = 0; i < mGangList.Length; i++)
            {
                mGangList[i].SpecialDisplay(0);
            }
        }
    }
    }
