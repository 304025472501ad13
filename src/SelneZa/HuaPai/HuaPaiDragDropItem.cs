/*
 * Lets a mahjong tile in a HuaPaiContainer be dragged with NGUI. The drag start dims the tile and
 * raises its draw depth, and the release puts both back. Releasing on a container, or on a tile in
 * another container that isn't full, moves the tile. The source container's handler is updated and
 * refreshed, then the destination's values are sorted with SortHands, written back onto its tiles
 * in order, and passed to its handler. The "flag" marker is then placed again on a matching tile.
 * Releasing anywhere else reports the drop point and the tile's position to the handler and sends
 * the tile back to where the drag began.
 */
namespace SelneZa.HuaPai{
    using HZMahJong.Game;
    using SelneZa;
    using System.Collections.Generic;
    using UnityEngine;

    public class HuaPaiDragDropItem : UIDragDropItem
    {
        [HideInInspector]
        public HuaPaiContainer container;

        /// <summary>
        /// Resolved in Awake from this object and its children named "value" and "flag"; Awake
        /// throws if either child is missing.
        /// </summary>
        private UIWidget mWidget;
        private UISprite mValue;
        private UISprite mFlag;


        /// <summary>
        /// Local position when Awake ran; OptStatus(false) snaps the tile back here.
        /// </summary>
        private Vector3 mStartPos;
        /// <summary>
        /// Depth of the value sprite, refreshed at each drag start so ReSet can restore it.
        /// </summary>
        private int mDepth;
        /// <summary>
        /// Value sprite's depth at Awake, the base for the depths OptStatus(false) sets.
        /// </summary>
        private int mValDepth;

        /// <summary>
        /// Local position at drag start, restored when a release doesn't move the tile to another
        /// container.
        /// </summary>
        private Vector3 mPos;
        private Vector3 mDropEndPos;

        /// <summary>
        /// 牌值
        /// </summary>
        private byte _val;

        private MJValue _data;

        SortHands sorthands = new SortHands();
        private void Awake()
        {
            mWidget = transform.GetComponent<UIWidget>();
            mValue = transform.Find("value").GetComponent<UISprite>();
            mFlag = transform.Find("flag").GetComponent<UISprite>();
            mDepth = mValue.depth;
            if (mValSprite)
            {
                mValDepth = mValSprite.depth;
            }

            mStartPos = transform.localPosition;
        }

        /// <summary>
        /// Setting a nonzero value renames the value sprite to its decimal text, so 17 selects
        /// sprite "17"; zero leaves the current sprite showing.
        /// </summary>
        public byte value
        {
            get { return _val; }
            set
            {
                _val = value;
                if (mValSprite != null && _val != 0)
                {
                    mValSprite.spriteName = _val.ToString();
                }
            }
        }

        /// <summary>
        /// Same sprite rule as value, using data.value; changes made later through the object, as
        /// in Hide, don't rename the sprite.
        /// </summary>
        public MJValue data
        {
            get { return _data; }
            set
            {
                _data = value;
                if (mValSprite != null && _data.value != 0)
                {
                    mValSprite.spriteName = _data.value.ToString();
                }
            }
        }

        /// <summary>
        /// Looks up the "value" child again if the cached sprite is null, and returns null when no
        /// such child exists.
        /// </summary>
        private UISprite mValSprite
        {
            get
            {
                if (mValue == null)
                {
                    Transform value = transform.Find("value");
                    if (value)
                    {
                        mValue = value.GetComponent<UISprite>();
                    }
                }
                return mValue;
            }
        }

        /// <summary>
        /// Dims the tile to 60% alpha, records depth and position for the release, and lifts it to
        /// depth 35 (flag at 36) so it draws above the other tiles while dragged.
        /// </summary>
        protected override void OnDragDropStart()
        {
            base.OnDragDropStart();
            mValue.alpha = 0.6f;
            mDepth = mValue.depth;
            mPos = mTrans.localPosition;
            UpdateDepth(35);
        }

        protected override void OnDragDropEnd()
        {
            base.OnDragDropEnd();
        }

        /// <summary>
        /// Alpha and depth are restored and the collider re-enabled before the drop target is
        /// examined, so every outcome starts from the tile's normal look.
        /// </summary>
        protected override void OnDragDropRelease(GameObject surface)
        {
            ReSet();
            if (mCollider)
            {
                mCollider.enabled = true;
            }

            // A hit on this tile's own container, or on a full one, falls through to the last line
            // and only resets the position.
            if (surface.CompareTag("Container"))
            {
                HuaPaiContainer hpc = surface.GetComponent<HuaPaiContainer>();
                if (hpc && hpc != container && !hpc.isfull)
                {
                    // Read before the move, because the handler calls below need the value the
                    // tile held in the source container.
                    var draggedValue = data.value;
                    bool isflag = false;
                    // Container index 8 is treated apart: the handler is told before the move when
                    // the tile leaves it or enters it.
                    if (container.index == 8)
                    {
                       
                        container.handler.Pool8ToPool(this.gameObject);
                    }
                    if (hpc.index == 8)
                    {
                        hpc.handler.PoolToPool8(this.gameObject);
                    }

                    // The marker state must be read here, before the tile leaves its container.
                    if (this.gameObject.transform.FindChild("flag").gameObject.activeSelf)
                    {
                        isflag = true;
                    }
                    container.Remove(this);
                    List<HuaPaiDragDropItem> containerchilds = container.GetContainerChilds();
                    List<MJValue> sourcevals = new List<MJValue>();
                    for (int i = 0; i < containerchilds.Count; i++)
                    {
                        sourcevals.Add(containerchilds[i].data);
                    }
                    // true reports a removal from the source container, and the false on the
                    // destination below reports an addition.
                    container.handler.UpdataHandContainers(container.index, draggedValue, true);
                    container.RefreshView(false);

                    hpc.Add(this);
                    data.position = hpc.index;
                    this.SetContainer(hpc);
                    containerchilds = hpc.GetContainerChilds();
                    sourcevals = new List<MJValue>();
                    // Tile i of the destination gets the i-th sorted value and the destination's
                    // index as its position; a values list longer than the tile list would throw
                    // here.
                    List<byte> sortvals = hpc.GetContainerValues();
                    List<byte> sorts = sorthands.SortHandPais(sortvals);
                    for (int i = 0; i < sorts.Count; i++)
                    {
                        containerchilds[i].data = new MJValue(sorts[i], hpc.index);
                        sourcevals.Add(containerchilds[i].data);
                    }
                    hpc.handler.UpdataHandContainers(hpc.index, draggedValue, false);
                    hpc.RefreshView(false);
                    // A marked tile drags its marker with it: every marker in the destination is
                    // cleared, then it goes on the first tile whose value equals the handler's
                    // nonzero current pick value.
                    if (isflag)
                    {
                        isflag = false;
                        for (int i = 0; i < containerchilds.Count; i++)
                        {
                            containerchilds[i].gameObject.transform.FindChild("flag").gameObject.SetActive(false);
                        }
                        for (int i = 0; i < containerchilds.Count; i++)
                        {
                            if (container.handler.GetCurrentPickValue() != 0)
                                if (containerchilds[i].data.value== container.handler.GetCurrentPickValue())
                                {
                                    containerchilds[i].gameObject.transform.FindChild("flag").gameObject.SetActive(true);

                                    // Returning here and at the other exits of this branch skips
                                    // the final position reset, because RefreshView lays out the
                                    // moved tile.
                                    return;
                                }
                        }
                    }
                    else
                    {
                        // For an unmarked tile, the destination keeps a marker only if one was
                        // already shown; it is cleared and put back on the first tile matching the
                        // pick value, otherwise all stay cleared.
                        for (int i = 0; i < containerchilds.Count; i++)
                        {
                            if (containerchilds[i].gameObject.transform.FindChild("flag").gameObject.activeSelf)
                            {
                                isflag = true;
                            }
                            containerchilds[i].gameObject.transform.FindChild("flag").gameObject.SetActive(false);
                        }
                        for (int i = 0; i < containerchilds.Count; i++)
                        {
                            if (container.handler.GetCurrentPickValue() != 0)
                                if (containerchilds[i].data.value == container.handler.GetCurrentPickValue() && isflag)
                                {
                                    containerchilds[i].gameObject.transform.FindChild("flag").gameObject.SetActive(true);
                                    return;
                                }
                        }
                    }

                    
                    return;
                }
            }
            else if (surface.CompareTag("Item"))
            {
                var draggedValue = data.value;
                HuaPaiDragDropItem hpdi = surface.GetComponent<HuaPaiDragDropItem>();
                if (hpdi && hpdi.container != container && !hpdi.container.isfull)
                {
                    bool isflag = false;

                    if (container.index == 8)
                    {

                        container.handler.Pool8ToPool(this.gameObject);
                    }
                    if (hpdi.container.index == 8)
                    {
                        hpdi.container.handler.PoolToPool8(this.gameObject);
                    }
                    if (this.gameObject.transform.FindChild("flag").gameObject.activeSelf)
                    {
                        isflag = true;
                    }
                    container.Remove(this);
                    List<HuaPaiDragDropItem> containerchilds = container.GetContainerChilds();
                    List<MJValue> sourcevals = new List<MJValue>();
                    for (int i = 0; i < containerchilds.Count; i++)
                    {
                        sourcevals.Add(containerchilds[i].data);
                    }
                    container.handler.UpdataHandContainers(container.index, draggedValue, true);
                    container.RefreshView(false);

                    hpdi.container.Add(this);
                    data.position = hpdi.container.index;
                    this.SetContainer(hpdi.container);
                    containerchilds = hpdi.container.GetContainerChilds();
                    sourcevals = new List<MJValue>();
                    List<byte> sortvals = hpdi.container.GetContainerValues();
                    List<byte> sorts = sorthands.SortHandPais(sortvals);
                    for (int i = 0; i < sorts.Count; i++)
                    {
                        containerchilds[i].data = new MJValue(sorts[i], hpdi.container.index);        
                        sourcevals.Add(containerchilds[i].data);
                    }
                    hpdi.container.handler.UpdataHandContainers(hpdi.container.index, draggedValue, false);
                    hpdi.container.RefreshView(false);
                    if (isflag)
                    {
                        isflag = false;

                        for (int i = 0; i < containerchilds.Count; i++)
                        {
                            containerchilds[i].gameObject.transform.FindChild("flag").gameObject.SetActive(false);
                        }
                        for (int i = 0; i < containerchilds.Count; i++)
                        {
                            // Here the marker follows the first tile whose value equals the
                            // dragged value, not the handler's pick value.
                            if (containerchilds[i].data.value == draggedValue)
                            {
                                containerchilds[i].gameObject.transform.FindChild("flag").gameObject.SetActive(true);

                                return;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < containerchilds.Count; i++)
                        {
                            if (containerchilds[i].gameObject.transform.FindChild("flag").gameObject.activeSelf)
                            {
                                isflag = true;
                            }
                            containerchilds[i].gameObject.transform.FindChild("flag").gameObject.SetActive(false);
                        }
                        for (int i = 0; i < containerchilds.Count; i++)
                        {
                            if (container.handler.GetCurrentPickValue() != 0)
                                if (containerchilds[i].data.value == container.handler.GetCurrentPickValue() && isflag)
                                {
                                    containerchilds[i].gameObject.transform.FindChild("flag").gameObject.SetActive(true);
                                    return;
                                }
                        }
                    }
                    return;
                }
            }
            else
            {
                // Read before the handler is notified so the reported position is the one the tile
                // held when released.
                byte outPaiPos = data.position;
                PutCard(this);
                // The drop point is read before OptStatus moves the tile to mStartPos, then the
                // next lines put it back where the drag began.
                container.handler.GetDropEndPos(mTrans.position);
                OptStatus(false);
                mTrans.localPosition = mPos;
                container.RefreshView(false);
                // Called after the refresh, once the tile is back in its place.
                container.handler.GetCurrentOutPaiPos(outPaiPos);

            }

            // Reached only when no move happened; after the last branch this repeats the same
            // assignment.
            mTrans.localPosition = mPos;
        }

        /// <summary>
        /// Zeroes the value on the shared data object without changing the sprite, then hides the
        /// tile.
        /// </summary>
        public void Hide()
        {
            data.value = 0;
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// The data setter updates the sprite, then a hidden tile is shown again.
        /// </summary>
        public void SetValue(MJValue valueObj)
        {
            data = valueObj;
            if (!this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The marker always sits one level above the value sprite, so depth 35 puts widget and
        /// value at 35 and flag at 36.
        /// </summary>
        public void UpdateDepth(int depth)
        {
            mWidget.depth = depth;
            mValue.depth = depth;
            mFlag.depth = depth + 1;
        }

        /// <summary>
        /// Undoes the drag look using the depth recorded in OnDragDropStart.
        /// </summary>
        public void ReSet()
        {
            mValue.alpha = 1f;
            UpdateDepth(mDepth);
        }

        /// <summary>
        /// Reparents the transform so the tile moves with its new container.
        /// </summary>
        public void SetContainer(HuaPaiContainer container)
        {
            this.container = container;
            base.transform.parent = container.transform;
        }

        private void PutCard(HuaPaiDragDropItem hp)
        {
        }
        /// <summary>
        /// true lifts the tile to depths 35/36 in place; false moves it to mStartPos and sets
        /// widget and value to mValDepth - 1 and mValDepth, so 10 gives 9 and 10. Neither case
        /// changes the marker's depth.
        /// </summary>
        public void OptStatus(bool isOpt)
        {
            if (isOpt)
            {
                mWidget.depth = 35;//设置预制层级
                mValSprite.depth = 36;
            }
            else
            {
                base.transform.localPosition = mStartPos;
                mWidget.depth = mValDepth - 1;//设置预制层级
                mValSprite.depth = mValDepth;
            }
        }

        /// <summary>
        /// Has an empty body and returns nothing.
        /// </summary>
        public void GetCurrentMJValue()
        {
        }
    }
}
