/*
 * Drives one tile's look through NGUI UISprites. Its value picks the sprite name of the child
 * named value; its color and collider show whether it can be clicked; its depth and position
 * change while it is picked. Awake records the skin depth, the value depth and the start position,
 * and OptStatus(false) later restores them, so Awake must run before OptStatus. Child sprites and
 * the collider are found lazily and cached.
 */
using UnityEngine;

namespace HZMahJong
{
    namespace Game
    {
        public class MahJong : MonoBehaviour
        {
            public bool canReset = true;// 是否可以置零
            private byte _val;
            public byte value
            {
                get { return _val; }
                set
                {
                    _val = value;
                    // Zero leaves the old sprite name in place; any other value is written as its
                    // decimal string, e.g. 12 gives "12".
                    if (mValSprite != null && _val != 0)
                    {
                        mValSprite.spriteName = _val.ToString();
                    }

                }
            }               // 属性，点数

            private UISprite _valSprite;        // 麻将突出那个精灵
            private UISprite mValSprite
            {
                get
                {
                    // Only a sprite that is found gets cached, so a missing child is looked up
                    // again on every access.
                    if (_valSprite == null)
                    {
                        Transform trans = transform.Find("value");
                        if (trans)
                            _valSprite = trans.GetComponent<UISprite>();
                    }
                    return _valSprite;
                }
            }

            private UISprite _skinSp;           // 皮肤精灵
            private UISprite mSkinSprite
            {
                get
                {
                    if (_skinSp == null)
                    {
                        _skinSp = transform.GetComponent<UISprite>();

                    }
                    return _skinSp;
                }
            }

            private UISprite _caiShenFlag;      // 财旗精灵
            private UISprite mCaiShenFlag
            {
                get
                {
                    if (!_caiShenFlag)
                    {
                        Transform trans = transform.Find("flag");
                        if (trans)
                            _caiShenFlag = trans.GetComponent<UISprite>();
                    }
                    return _caiShenFlag;
                }
            }

            private BoxCollider _box;               // 麻将牌的碰撞盒子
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


            private UnityEngine.Vector3 mPos = Vector3.zero;
            private UISprite mSkin;    // 皮肤
            private int mDepth;         // 皮肤的depth
            private int mValDepth;      // 点数的depth
            private int mCaiShenDepth;  // 财神标记的depth
            private Vector3 mStartPos;


            public void SetValue(byte value, bool isHand)
            {
                Debug.Log("给手牌设值 value" + value);

                this.value = value;
                // An active tile is left as it is; an inactive one is shown only when it is not a
                // hand tile.
                if (!gameObject.activeSelf)
                {
                    if (isHand)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        gameObject.SetActive(true);
                    }

                }
            }

            public void Hide()
            {
                // Setting 0 clears the stored value, but per the setter it leaves the sprite name
                // unchanged.
                value = 0;
                gameObject.SetActive(false);
            }
            public void Reset()
            {
                // Only y is zeroed, which removes the lift that OnSelected gives a picked tile and
                // keeps x and z.
                if (canReset)
                {
                    mPos = transform.localPosition;
                    mPos.y = 0;
                    transform.localPosition = mPos;
                }

            }

            public void OptStatus(bool isOpt)
            {
                if (isOpt)
                {
                    // Depths 35 and 36 draw the picked tile above its neighbours, with the value
                    // one layer over the skin; false puts back the position and depths saved in
                    // Awake.
                    mSkin.depth = 35;
                    mValSprite.depth = 36;
                }
                else
                {
                    transform.localPosition = mStartPos;
                    mSkin.depth = mDepth;
                    mValSprite.depth = mValDepth;
                }
            }

            // 设置是否可以点击
            public void SetBoxEnable(bool isEnable)
            {
                // Tiles that cannot be clicked are tinted to 52 percent grey and lose their
                // collider, so they stop receiving clicks.
                Color color = isEnable ? new Color(1, 1, 1, 1) : new Color(0.52f, 0.52f, 0.52f, 1);
                // mSkin is set in Awake; this fetch covers a call that comes before Awake.
                if (!mSkin)
                    mSkin = GetComponent<UISprite>();
                mSkin.color = color;
                if (mValSprite)
                    mValSprite.color = color;
                if (mBox)
                    mBox.enabled = isEnable;
            }

            public void SetDirection(bool active, GroupDirection dir)
            {
            }



            void Awake()
            {
                mSkin = GetComponent<UISprite>();
                // mDepth is read from mSkin without a check, so the tile needs a UISprite on its
                // own object.
                mDepth = mSkin.depth;
                if (mValSprite)
                    mValDepth = mValSprite.depth;
                mStartPos = transform.localPosition;
            }


        }
    }
}
