/*
 * Drives one mahjong tile's NGUI view: the tile byte is shown as a sprite named by its decimal
 * value, and child objects found by name (dir, value, flag, waitflag, arrow, huanflag, score,
 * number) are toggled or labelled on request. Awake caches the skin sprite, the value sprite's
 * depth and the starting local position, and OptStatus later restores these, so Awake must have
 * run before OptStatus is called. SetColor, SetXueZhanQueState, SetBoxEnable and SpecialDisplay
 * all tint the same skin (and in some cases the value sprite), so whichever runs last decides the
 * color. Tiles compare by value through XueLiuMJValue.
 */
using System;
using Jalnetix;
using UnityEngine;

namespace MahJong.XueLiu
{
    public class XueLiuMahJong : MonoBehaviour, IComparable
    {
        /// <summary>
        /// The tile byte. Hide stores 0 here, and the value setter leaves the sprite unchanged for
        /// 0.
        /// </summary>
        private byte _val;
        private Transform _dirFlag;
        private UISprite _valSprite;
        private UISprite _caiShenFlag;
        private BoxCollider _box;
        private Transform _fengFlag;
        private Transform _score, _number;
        private Transform _arrow;
        private Transform _huanFlag;

        #region 缓存属性
      
        private UISprite mSkin;
        //非选择状态皮肤深度
        private int mDepth;
        /// <summary>
        /// Depth of the value sprite at Awake; it stays 0 when the tile has no value child.
        /// </summary>
        private int mValDepth;
        private int mCaiShenDepth;
        /// <summary>
        /// Local position at Awake. OptStatus(false) moves the tile back here, which undoes both
        /// the raise from a selection and any drag.
        /// </summary>
        private Vector3 mStartPos;
        #endregion

        //定位状态位置
        private Vector3 mPos = Vector3.zero;

        #region 公开属性
        //是否允许重置
        public bool canReset = true;

        public Byte value
        {
            get { return _val; }
            set
            {
                _val = value;
                // A zero value leaves the sprite name as it was; for example, 23 makes the sprite
                // show the frame named "23".
                if (mValSprite != null && _val != 0)
                {
                    mValSprite.spriteName = _val.ToString();
                }

            }
        }

        public Transform dirFlag
        {
            get
            {
                // The child is looked up once and cached; Unity's null test also repeats the
                // lookup if the cached child was destroyed.
                if (!_dirFlag)
                {
                    _dirFlag = transform.Find("dir");
                }
                return _dirFlag;
            }
        } 

        private UISprite mValSprite
        {
            get
            {
                // Only a sprite that is found gets cached, so a tile without a value child
                // searches again on every access and callers get null.
                if (_valSprite == null)
                {
                    var trans = transform.Find("value");
                    if (trans)
                    {
                        _valSprite = trans.GetComponent<UISprite>();
                    }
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
                    var trans = transform.Find("flag");
                    if (trans)
                    {
                        _caiShenFlag = trans.GetComponent<UISprite>();
                    }
                }
                return _caiShenFlag;
            }
        }
        private BoxCollider mBox
        {
            get
            {
                if (!_box)
                {
                    _box = transform.GetComponent<BoxCollider>();
                }
                return _box;
            }
        }
        #endregion

        #region 公开方法
        public void SetValue(byte value)
        {
            // Goes through the property so the sprite is renamed, then makes sure the tile is
            // visible.
            this.value = value;
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="change"></param>
        public void SetColor(bool change)
        {
            // Cyan when change is true, plain white otherwise; the skin is fetched lazily so this
            // works even if Awake has not cached it.
            var curcolor = change ? new Color(0, 1, 1, 1) : new Color(1, 1, 1, 1);
            if (!mSkin)
            {
                mSkin = GetComponent<UISprite>();
            }
            mSkin.color = curcolor;
        }

        /// <summary>
        /// 设置等待推倒牌标识
        /// </summary>
        /// <param name="change"></param>
        public void SetFlag(bool change)
        {
            // The child is searched on every call and the field is overwritten, so a tile without
            // the child makes the call do nothing.
            _fengFlag = transform.FindChild("waitflag");
            if (_fengFlag != null)
            {
                _fengFlag.gameObject.SetActive(change);
            }
        }

        /// <summary>
        /// 设置转向标记
        /// </summary>
        /// <param name="change"></param>
        /// <param name="dir"></param>
        public void SetArrow(bool change, Vector3 dir)
        {
            // The rotation is applied whenever the arrow child exists, even when the arrow is
            // being hidden.
            _arrow = transform.FindChild("arrow");
            if (_arrow != null)
            {
                _arrow.gameObject.SetActive(change);
                _arrow.localEulerAngles = dir;
            }
        }

        /// <summary>
        /// 设置换牌标记显示
        /// </summary>
        /// <param name="show"></param>
        public void SetHuanFlag(bool show)
        {
            _huanFlag = transform.FindChild("huanflag");
            if (_huanFlag != null)
            {
                _huanFlag.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// 设置换三张的分值
        /// </summary>
        /// <param name="score"></param>
        public void SetScore(byte score)
        {
            _score = transform.FindChild("score");
            if (_score != null)
            {
                // Writes the score's decimal text into the child's UILabel.
                _score.GetComponent<UILabel>().text = score.ToString();
            }
        }

        /// <summary>
        /// 设置牌的数量
        /// </summary>
        /// <param name="number"></param>
        public void SetNumber(byte number)
        {
            _number = transform.FindChild("number");
            if (_number != null)
            {
                // For example, a number of 5 gives the text 剩5张.
                _number.GetComponent<UILabel>().text = "剩" + number.ToString() + "张";
            }
        }

        public void Hide()
        {
            // Clearing to 0 leaves the sprite name untouched; the tile disappears because its
            // object is deactivated, and a later SetValue renames the sprite and reactivates it.
            value = 0;
            gameObject.SetActive(false);
           if (dirFlag)
           {
               dirFlag.gameObject.SetActive(false);
           }
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            if (canReset)
            {
                // Only the height is zeroed; x and z stay where they are, and mPos serves only as
                // scratch storage.
                mPos = transform.localPosition;
                mPos.y = 0;
                transform.localPosition = mPos;
            }
        }


        public void OptStatus(bool isOpt)
        {
            if (isOpt)
            {
                // Fixed depths 35 and 36 replace the cached ones, keeping the value sprite one
                // step above the skin.
                mSkin.depth = 35;
                mValSprite.depth = 36;
            }
            else
            {
                // Restores the Awake position and both cached depths.
                transform.localPosition = mStartPos;
                mSkin.depth = mDepth;
                mValSprite.depth = mValDepth;
            }
        }


        public void SetXueZhanQueState(bool isEnable)
        {
            // Grey 0.62 when isEnable is true, white otherwise; the same color goes to the value
            // sprite when one exists.
            var curColor = isEnable  ? new Color(0.62f , 0.62f , 0.62f , 1) : new Color(1 , 1 , 1 , 1);
            if (!mSkin)
            {
                mSkin = GetComponent<UISprite>();
            }
            mSkin.color = curColor;
            if (mValSprite)
            {
                mValSprite.color = curColor;
            }
        }




        /// <summary>
        /// 设置牌盒是否可以操作
        /// </summary>
        public void SetBoxEnable(bool isEnable)
        {
            // A disabled tile gets a darker grey (0.52) than SetXueZhanQueState uses, and the
            // collider follows the flag so the tile's hit box is switched with it.
            var curColor = isEnable ? new Color(1 , 1 , 1 , 1) : new Color(0.52f , 0.52f , 0.52f , 1);
            if (!mSkin)
            {
                mSkin = GetComponent<UISprite>();
            }
            mSkin.color = curColor;
            if (mValSprite)
            {
                mValSprite.color = curColor;
            }
            if (mBox)
            {
                mBox.enabled = isEnable;
            }
        }

        /// <summary>
        /// The handler's only two-flag call disables a tile and asks for the grey, which the
        /// one-flag form always gives.
        /// </summary>
        public void SetBoxEnable(bool isEnable, bool isGray)
        {
            SetBoxEnable(isEnable);
        }

        /// <summary>
        /// Holds a value for a tile made with new and no GameObject (the handler's extra safe
        /// tiles), so no sprite is touched.
        /// </summary>
        public void BoxInit(byte value)
        {
            _val = value;
        }

        /// <summary>
        /// Tiles order as their values do (XueLiuMJValue), so a tile list sorts in step with its
        /// value list.
        /// </summary>
        public int CompareTo(object obj)
        {
            // The other object is cast with as, so it must be an XueLiuMahJong for its value to be
            // read.
            return new XueLiuMJValue(value).CompareTo(new XueLiuMJValue((obj as XueLiuMahJong).value));
        }

        /// <summary>
        /// 特殊显示牌(等待推倒的牌)
        /// </summary>
        /// <param name="status"></param>
        public void SpecialDisplay(bool status)
        {
            // The whole call is skipped while mSkin is unset. Yellow marks a match and white
            // restores the normal look.
            if (mSkin)
            {
                var color = status ? Color.yellow : Color.white;
                mSkin.color = color;
                if (mValSprite)
                {
                    mValSprite.color = color;
                }
            }
        }
        #endregion

        public void SetDirection(bool active, GroupDirection dir)
        {
            // The flag is shown before the switch, so an unlisted direction first shows it and
            // then the default branch hides it again; left and right rotate it by 90 and -90
            // degrees about z.
            dirFlag.gameObject.SetActive(active);
            if(!active)
                return;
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
                    break;
            }
        }

        #region 初始化
        private void Awake()
        {
            // Caches the skin and its depth as the unselected depth that OptStatus(false)
            // restores.
            mSkin = GetComponent<UISprite>();
            mDepth = mSkin.depth;
            if (mValSprite)
            {
                mValDepth = mValSprite.depth;
            }

            mStartPos = transform.localPosition;
        } 
        #endregion
    }
}
