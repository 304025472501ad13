/*
 * Drives one tile's display. Its value names the sprite of its value child, a disabled tile is
 * tinted grey with its collider off, and a selected tile gets raised depths. Awake records the
 * skin and value depths and the start position, which OptStatus(false) restores. Lookups for the
 * dir and value children and the collider are cached on first use.
 */
using UnityEngine;

namespace SelneZa.HuaPai
{
    public class HuaPai : MonoBehaviour
    {
        byte _val;

        Transform _dirFlag;
        UISprite _valSprite;
        BoxCollider _box;

        UISprite mSkin;
        int mDepth;
        int mValDepth;
        int mCaiShenDepth;
        Vector3 mStartPos;//牌的起始位置
        public bool canReset = true;//如果出现什么问题就弹回来，如果是false则不能弹回去
        Vector3 mPos = Vector3.zero;

        /// <summary>
        /// 牌值  这个时候要显示牌值对应的图片 图片的名称格式是正序数值
        /// </summary>
        public byte value
        {
            get
            {
                return _val;
            }
            set
            {
                _val = value;
                // Zero leaves the sprite name unchanged, so Hide only clears the stored value; any
                // other value names the sprite by its decimal text, e.g. 17 becomes "17".
                if (mValSprite != null && _val != 0)
                {
                    mValSprite.spriteName = _val.ToString();
                }
            }
        }

        /// <summary>
        /// 玩家方向标志
        /// </summary>
        public Transform dirFlag
        {
            get
            {
                if (!_dirFlag) { _dirFlag = transform.Find("dir"); }
                return _dirFlag;
            }
        }

        /// <summary>
        /// 牌值显示组件
        /// </summary>
        UISprite mValSprite
        {
            get
            {
                if (_valSprite == null)
                {
                    Transform t = transform.Find("value");
                    if (t) { _valSprite = t.GetComponent<UISprite>(); }
                }
                return _valSprite;
            }
        }

        UnityEngine.BoxCollider mBox
        {
            get
            {
                if (!_box) { _box = transform.GetComponent<BoxCollider>(); }
                return _box;
            }
        }

        /// <summary>
        /// 设置此牌为某个牌值得牌
        /// </summary>
        public void SetValue(byte value)
        {
            this.value = value;
            if (!gameObject.activeSelf) { gameObject.SetActive(true); }
        }

        /// <summary>
        /// 隐藏（打出显示给大家看）
        /// </summary>
        public void Hide()
        {
            value = 0;
            gameObject.SetActive(false);
        }

        public void Reset()
        {
            if (canReset)
            {
                // Only local y is set to 0; x and z are kept.
                mPos = transform.localPosition;
                mPos.y = 0;
                transform.localPosition = mPos;
            }
        }

        /// <summary>
        /// 开启某个牌的操作
        /// </summary>
        public void OptStatus(bool isOpt)
        {
            if (isOpt)
            {
                // Fixed depths 35 and 36 keep the value sprite drawn just above its own skin while
                // selected; the value child must exist or this throws.
                mSkin.depth = 35;
                mValSprite.depth = 36;
            }
            else
            {
                // Restores the position and depths captured in Awake, undoing any move made while
                // selected.
                transform.localPosition = mStartPos;
                mSkin.depth = mDepth;
                mValSprite.depth = mValDepth;
            }
        }

        /// <summary>
        /// 设置牌显示点碰控制
        /// </summary>
        /// <param name="isEnable">If set to <c>true</c> is enable.</param>
        public void SetBoxEnable(bool isEnable)
        {
            // Disabled tiles are tinted to 52% grey and lose their collider, so touches no longer
            // reach them.
            Color color = isEnable ? new Color(1, 1, 1, 1) : new Color(0.52f, 0.52f, 0.52f, 1);
            // Fetched here too in case this runs before Awake.
            if (!mSkin) { mSkin = GetComponent<UISprite>(); }
            mSkin.color = color;
            if (mValSprite) { mValSprite.color = color; }
            if (mBox) { mBox.enabled = isEnable; }
        }

        void Awake()
        {
            mSkin = GetComponent<UISprite>();
            mDepth = mSkin.depth;
            if (mValSprite) { mValDepth = mValSprite.depth; }
            // OptStatus(false) returns the tile to this position, so it must be captured before
            // the tile is moved.
            mStartPos = transform.localPosition;


        }
    }
}
