/*
 * Controls how one tile looks: an NGUI UISprite skin with optional children "value" (a sprite),
 * "flag" (a sprite) and "dir" (a transform), plus an optional BoxCollider. Setting value renames
 * the value sprite to the byte's decimal text and shows the flag only when the value equals
 * MJValue.caiShen. Awake records the original depths and local position, so OptStatus(false) can
 * restore what OptStatus(true) raised. Other methods tint the tile, hide it, flatten its height or
 * point the direction marker.
 */
using UnityEngine;

namespace MahJong.Normal
{
    public class MahJong : MonoBehaviour
    {
        private Transform _dirFlag;
        private UISprite _valSprite;
        private UISprite _caiShenFlag;
        private BoxCollider _box;

        private UISprite mSkin;
        private int mDepth;
        private int mValDepth;
        private int mCaiShenDepth;
        private Vector3 mStartPos;
        public float specialColor = 0.6f;
        public bool canReset = true;

        private byte _val;

        public byte value
        {
            get { return _val; }
            set
            {
                //当值不为0时，改变值精灵
                this._val = value;
                if (mValSprite != null && _val != 0)
                {
                    // The name is the decimal text of the byte: value 17 selects sprite "17". A
                    // value of 0 leaves the previous sprite name in place.
                    mValSprite.spriteName = _val.ToString();
                }
                if (mCaiShenFlag)
                {
                    mCaiShenFlag.gameObject.SetActive((_val == MJValue.caiShen));
                }
            }
        }

        public Transform dirFlag
        {
            get
            {
                // Null when there is no "dir" child; SetDirection uses it without checking.
                if (!_dirFlag) _dirFlag = transform.Find("dir"); ;
                return _dirFlag;
            }
        }

        private UISprite mValSprite
        {
            get
            {
                if (_valSprite == null)
                {
                    Transform t = transform.Find("value");
                    if (t)
                        _valSprite = t.GetComponent<UISprite>();
                }
                return _valSprite;
            }
        }

        private UISprite mCaiShenFlag
        {
            get
            {
                if (!_caiShenFlag)
                {
                    Transform t = transform.Find("flag");
                    if (t)
                        _caiShenFlag = t.GetComponent<UISprite>();
                }
                return _caiShenFlag;
            }
        }

        private BoxCollider mBox
        {
            get
            {
                if (!_box) _box = transform.GetComponent<BoxCollider>();
                return _box;
            }
        }

        /// <summary>
        /// 设置麻将值
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(byte value)
        {
            // The value is applied before activation, so the sprite is already correct when the
            // tile appears.
            this.value = value;
            if (!this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(true);
            }
        }

        public void Hide()
        {
            // Clearing to 0 resets the flag but leaves the old sprite name, which the next nonzero
            // value overwrites.
            this.value = 0;
            this.gameObject.SetActive(false);
            if (dirFlag) dirFlag.gameObject.SetActive(false);
        }

        Vector3 mPos = Vector3.zero;

        public void Reset()
        {
            if (canReset)
            {
                // Only y is zeroed; x and z keep their current values. Tiles with canReset false
                // are left alone.
                mPos = transform.localPosition;
                mPos.y = 0;
                transform.localPosition = mPos;
            }
        }

        public void OptStatus(bool isOpt)
        {
            if (isOpt)
            {
                // Fixed depths 45–47 draw the tile above the others. The value and flag sprites
                // must exist, because they are not null-checked.
                mSkin.depth = 45;
                mValSprite.depth = 46;
                mCaiShenFlag.depth = 47;
            }
            else
            {
                // Restores the position and depths that Awake recorded.
                transform.localPosition = mStartPos;
                mSkin.depth = mDepth;
                mValSprite.depth = mValDepth;
                mCaiShenFlag.depth = mCaiShenDepth;
            }
        }

        public void SetBoxEnable(bool isEnable)
        {
            // Enabled tiles are full white, disabled ones are greyed to 0.52, and the collider
            // follows the same state.
            Color color = (isEnable) ? new Color(1, 1, 1, 1) : new Color(0.52f, 0.52f, 0.52f, 1);
            // Awake does not run until the object is active, so on a tile that was never active
            // mSkin may still be null here.
            if (!mSkin) mSkin = this.GetComponent<UISprite>();
            mSkin.color = color;
            if (mValSprite) mValSprite.color = color;
            if (mCaiShenFlag) mCaiShenFlag.GetComponent<UISprite>().color = color;
            if (mBox) mBox.enabled = isEnable;
        }

        public void SetDirection(bool active, GroupDirection dir)
        {
            dirFlag.gameObject.SetActive(active);
            if (!active) return;

            // ToLeft turns the marker +90° on z, ToRight -90° and ToTop 0°; any other direction
            // hides it.
            switch (dir)
            {
                case GroupDirection.ToLeft:
                    dirFlag.localEulerAngles = new Vector3(0, 0, 90);
                    break;
                case GroupDirection.ToRight:
                    dirFlag.localEulerAngles = new Vector3(0, 0, -90);
                    break;
                case GroupDirection.ToTop:
                    dirFlag.localEulerAngles = new Vector3(0, 0, 0);
                    break;
                default:
                    dirFlag.gameObject.SetActive(false);
                    return;
            }
        }

        public void SpecialDisplay(bool status)
        {
            // Does nothing until mSkin has been set by Awake or SetBoxEnable. Passing false sets
            // white, which also undoes any grey from SetBoxEnable.
            if (mSkin)
            {
                Color color = (status) ? new Color(specialColor, specialColor, specialColor, 1f) : Color.white;
                mSkin.color = color;
                if (mValSprite) mValSprite.color = color;
                if (mCaiShenFlag) mCaiShenFlag.color = color;
            }
        }

        /// <summary>
        /// The depths and start position captured here are the baseline that OptStatus(false)
        /// returns to.
        /// </summary>
        void Awake()
        {
            mSkin = this.GetComponent<UISprite>();
            mDepth = mSkin.depth;
            if (mValSprite)
            {
                mValDepth = mValSprite.depth;
            }
            if (mCaiShenFlag)
            {
                mCaiShenDepth = mCaiShenFlag.depth;
            }
            mStartPos = this.transform.localPosition;
        }

       
    }
}
