/*
 * A single tile view. Its value sets the sprite on the "value" child, and the other methods toggle
 * optional child markers and recolor the skin and value sprites. Awake caches the skin sprite,
 * both depths and the start position, and OptStatus later restores them. SetColor,
 * SetXueZhanQueState, SetBoxEnable and SpecialDisplay all write the same skin color, so whichever
 * runs last decides what shows. Children are found by name, and if a child is missing its setter
 * does nothing.
 */
using UnityEngine;

//单个麻将牌
namespace XLMahJong.Game
{
	public class XueLiuMahJong : MonoBehaviour, System.IComparable {
		
		private byte _val = 0 ;
		public byte value{
			get{
				return _val ;
			}
			// A value of 0 leaves the old sprite name in place, so a cleared tile keeps its last
			// face until a nonzero value arrives.
			set{
				_val = value ;
				
				//更新图片
				if(mValSprite != null && _val != 0)
				{
					mValSprite.spriteName = _val.ToString() ;
				}
			}
		}
		
		
		//方向标记
		private Transform _dirFlag ;
		public Transform dirFlag{
			get{
				if(!_dirFlag)
				{
					_dirFlag = transform.Find("dir") ;
				}
				return _dirFlag ;
			}
		}
		
		//麻将权值标记
		private UISprite _valSprite ;
		private UISprite mValSprite 
		{
			get{
				if(_valSprite == null)
				{
					Transform trans = transform.Find("value") ;
					if(trans)
					{
						_valSprite = trans.GetComponent<UISprite>() ;
					}
				}
				return _valSprite ;
			}
		}
		//财神爷标记
		private UISprite _caiShenFlag ;
		private UISprite mCaiShenFlag 
		{
			get{
				if(!_caiShenFlag)
				{
					Transform trans = transform.Find("flag") ;
					if(trans)
					{
						_caiShenFlag = trans.GetComponent<UISprite>() ;
					}
				}
				return _caiShenFlag ;
			}
		}
		
		//碰撞盒
		BoxCollider _box ;
		BoxCollider mBox
		{
			get{
				if(!_box)
				{
					_box = transform.GetComponent<BoxCollider>() ;
				}
				return _box ;
			}
		}
		
		//抢碰标志
		Transform _fengFlag ;

		//判分
		Transform _score ;

		//剩余数量
		Transform _number ;

		//转圈箭头
		Transform _arrow ;
		
		//换牌标志
		Transform _huanFlag ;
		
		//皮肤精灵
		UISprite mSkin ;
		
		//用于控制层级
		int mDepth = 0 ;
		int mValDepth = 0 ;
		int mCaiShenDepth = 0 ;
		
		//刷新麻将状态
		public void SetValue (byte value)
		{
			this.value = value ;
			
			if(!gameObject.activeSelf)
				gameObject.SetActive(true) ;
		}
		
		public bool canReset = true ;
		Vector3 mPos = Vector3.zero ;
		Vector3 mStartPos ;
		
		void Awake()
		{
			mSkin = GetComponent<UISprite>() ;
			// Stored so that OptStatus(false) can return the skin to its authored depth after
			// raising it.
			mDepth = mSkin.depth ;
			if(mValSprite)
			{
				mValDepth = mValSprite.depth ;
			}
			// This local position is restored by OptStatus(false), whatever moves were made while
			// the tile was selected.
			mStartPos = transform.localPosition ;
		}
		
		public void SetColor(bool change){
			Color tempColor;
			if(change == true){
				tempColor = new Color(0,1,1,1);
			}
			else{
				tempColor = new Color(1,1,1,1);
			}
			if(!mSkin)
			{
				mSkin = GetComponent<UISprite>() ;
			}
			mSkin.color = tempColor ;
		}
		
		public void SetFlag(bool change){
			// The child is looked up again on every call instead of being cached.
			_fengFlag = transform.FindChild("waitflag");
			if(_fengFlag != null){
				_fengFlag.gameObject.SetActive(change);
			}
		}
		
		public void SetArrow(bool change, Vector3 dir){
			_arrow = transform.FindChild("arrow");
			if(_arrow != null){
				_arrow.gameObject.SetActive(change);
				_arrow.localEulerAngles = dir;
			}
		}
		
		public void SetHuanFlag(bool show){
			_huanFlag = transform.FindChild("huanflag");
			if(_huanFlag != null){
				_huanFlag.gameObject.SetActive(show);
			}
		}
		
		//判分
		public void SetScore(byte score){
			_score = transform.FindChild("score") ;
			if(_score != null){
				// The "score" child must carry a UILabel.
				_score.GetComponent<UILabel>().text = score.ToString() ;
			}
		}
		
		//设置剩余数量
		public void SetNumber(byte number){
			_number = transform.FindChild("number") ;
			if(_number != null){
				_number.GetComponent<UILabel>().text = "剩" + number.ToString() + "张";
			}
		}
		
		//表示打出了该麻将牌，隐藏该麻将
		public void Hide()
		{
			// Zero means no tile. The stale sprite name does not matter because the object goes
			// inactive next.
			value = 0 ;
			gameObject.SetActive(false) ;
			if(dirFlag)
				dirFlag.gameObject.SetActive(false) ;
		}
		
		public void Reset()
		{
			if(canReset)
			{
				// Only y is zeroed, so (12, 20, 0) becomes (12, 0, 0) and a raised tile drops back
				// into the row. Tiles with canReset set to false keep their position.
				mPos = transform.localPosition ;
				mPos.y = 0 ;
				transform.localPosition = mPos ;
			}
		}
		
		//操作的时候置顶
		public void OptStatus(bool isOpt)
		{
			if(isOpt)
			{
				// Fixed depths of 35 and 36 keep the value sprite one step above its own skin.
				mSkin.depth = 35 ;
				mValSprite.depth = 36 ;
			}
			else
			{
				// This needs Awake to have run first, because mSkin and the saved depths are set
				// there.
				transform.localPosition = mStartPos ;
				mSkin.depth = mDepth ;
				mValSprite.depth = mValDepth ;
			}
		}
		
		// The void-suit grey state, read back by the handler's RefreshHandle when it shifts tiles.
		bool mXueZhanState ;
		public bool GetXueZhanState()
		{
			return mXueZhanState ;
		}
		
		// Tiles order as XueLiuMJValue orders their values, so a tile list sorts in step with its
		// value list.
		public int CompareTo(object obj)
		{
			return new XueLiuMJValue(value).CompareTo(new XueLiuMJValue((obj as XueLiuMahJong).value)) ;
		}
		
		public void SetXueZhanQueState(bool isEnable)
		{
			mXueZhanState = isEnable ;
			Color finalColor = isEnable?new Color(0.62f, 0.62f, 0.62f, 1f):new Color(1f, 1f, 1f, 1f) ;
			if(!mSkin)
			{
				mSkin = GetComponent<UISprite>() ;
			}
			mSkin.color = finalColor ;
			if(mValSprite)
			{
				mValSprite.color = finalColor ;
			}
		}
		
		public void SetBoxEnable(bool isEnable)
		{
			// Disabling also turns off the collider, so the tile stops getting collider hits. The
			// darker 0.52 grey marks it apart from the 0.62 grey of SetXueZhanQueState.
			Color finalColor = isEnable?new Color(1f, 1f, 1f, 1f):new Color(0.52f, 0.52f, 0.52f, 1f) ;
			if(!mSkin)
			{
				mSkin = GetComponent<UISprite>() ;
			}
			mSkin.color = finalColor ;
			if(mValSprite)
			{
				mValSprite.color = finalColor ;
			}
			if(mBox)
			{
				mBox.enabled = isEnable ;
			}
		}
		
		//特殊显示，变黄
		public void SpecialDisplay(bool status)
		{
			if(mSkin)
			{
				Color finalColor = status?Color.yellow:Color.white ;
				mSkin.color = finalColor ;
				if(mValSprite)
				{
					mValSprite.color = finalColor ;
				}
			}
		}
		
		public void SetDirection(bool active, GroupDirection dir)
		{
			//激活状态
			dirFlag.gameObject.SetActive(active) ;
			if(!active) return ;
			
			// The flag is rotated around z: ToLeft gives 90, ToRight gives -90 and ToTop gives 0.
			// Any other direction hides the flag that was just shown.
			switch(dir)
			{
			case GroupDirection.ToLeft:
				{
					dirFlag.localEulerAngles = new Vector3(0, 0, 90) ;
				}
				break ;
			case GroupDirection.ToRight:
				{
					dirFlag.localEulerAngles = new Vector3(0, 0, -90) ;
				}
				break ;
			case GroupDirection.ToTop:
				{
					dirFlag.localEulerAngles = new Vector3(0, 0, 0) ;
				}
				break ;
			default:
				{
					dirFlag.gameObject.SetActive(false) ;
				}break ;
			}
			
		}
		
	}
}
