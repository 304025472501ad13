/*
 * Holds an ordered list of drag-drop items and lays them out as a vertical column whose spacing
 * shrinks as it fills, with depth falling up the column. The static limits and heights are shared
 * by every container. GetContainerChilds exposes the list itself, and GetContainerValues reads
 * values back through each item's data.
 */
using UnityEngine;
using System.Collections.Generic;
using HZMahJong.Game;
namespace SelneZa.HuaPai
{
    //电脑摆的花牌位置及方法
    public class HuaPaiContainer : MonoBehaviour
    {
        HZMahJong.Game.MahJongHandler _handler;

        public static int minCount = 5;//最小个数
        public static int maxCount = 8;//最大显示个数

        public static float height = 333;//（花牌总高度）
        public static float baseHeight = 120;//（花牌的间距）

        List<HuaPaiDragDropItem> mList = new List<HuaPaiDragDropItem>();
        public byte index;//在bar-4位置的第x个
        int mDepth;//深度

        public MahJongHandler handler
        {
            get
            {
                if (!_handler)
                {
                    // Looked up lazily on the parent, so the container must sit directly under the
                    // MahJongHandler object.
                    _handler = transform.parent.GetComponent<MahJongHandler>();
                }
                return _handler;
            }
        }

        /// <summary>
        /// Full at 8 items, though Add does not check this.
        /// </summary>
        public bool isfull { get { return mList.Count >= maxCount; } }

        void Awake()
        {
            // Item depths are built upward from this base, keeping items above the container's own
            // sprite.
            mDepth = transform.GetComponent<UISprite>().depth + 1;
        }

        /// <summary>
        /// 设置牌组值
        /// </summary>
        public void SetValue(List<MJValue> values)
        {
            gameObject.SetActive(true);
            for (int i = 0; i < mList.Count; i++)
            {
                // values needs at least as many entries as the list; extra entries are ignored.
                mList[i].SetValue(values[i]);
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void SetBoxEnable(bool isEnable)
        {

        }

        public void Remove(HuaPaiDragDropItem item)
        {
            mList.Remove(item);
        }

        public void Add(HuaPaiDragDropItem item)
        {
            mList.Add(item);
        }

        public void Add(HuaPaiDragDropItem item, HuaPaiDragDropItem surface)
        {
            // surface is ignored; the item is always appended at the end.
            Add(item);
        }

        /// <summary>
        /// 获取某个牌的index
        /// </summary>
        /// <returns>The item index.</returns>
        /// <param name="surface">Surface.</param>
        public byte GetItemIndex(HuaPaiDragDropItem surface)
        {
            // An item not in the list gives -1, which the cast turns into 255.
            return (byte)mList.LastIndexOf(surface);
        }

        public void Clear()
        {
            mList.Clear();
        }

        /// <summary>
        /// 刷新花牌显示
        /// </summary>
        public void RefreshView(bool isMingPai)
        {
            float totalHeight= 0f;
            float cellHeight = 0f;
            if (isMingPai)
            {
                totalHeight = height / 2;
                cellHeight = baseHeight / 2;
            }
            else
            {
                totalHeight = height;
                cellHeight = baseHeight;
            }
            int count = Mathf.Clamp(mList.Count, minCount, maxCount);
            // The count is clamped to 5..8 before spacing. E.g. 3 items without isMingPai: count
            // 5, step (333-120)/4 = 53.25, so y = 120, 173.25, 226.5. isMingPai halves both
            // heights.
            float cellValue = (totalHeight - cellHeight) / (count - 1);
            // Depth starts at mDepth + 2 * count and drops by 2 per item, so lower items draw on
            // top, e.g. 3 items get mDepth+6, +4, +2.
            for (int i = 0, imax = mList.Count, tmpDepth = mDepth + 2 * imax; i < imax; i++, tmpDepth -= 2)
            {
                mList[i].UpdateDepth(tmpDepth);
                mList[i].transform.localPosition = new Vector3(0, (cellHeight + i * cellValue), 0);
            }
        }


        public List<HuaPaiDragDropItem> GetContainerChilds()
        {
            // Returns the internal list itself, so changes made by the caller alter this
            // container.
            return mList;
        }

        public List<byte> GetContainerValues()
        {
            List<byte> result = new List<byte>();
            for (int i = 0; i < mList.Count; i++)
            {
                result.Add(mList[i].data.value);
            }
            return result;
        }

    }
}
