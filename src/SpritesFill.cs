using UnityEngine;

public class SpritesFill : MonoBehaviour {

	UIBasicSprite[] mChild;
	UIBasicSprite mRoot;

	void Start () {
		mRoot = GetComponent<UIBasicSprite>();
		// Children are laid out in the root's local space, and this array also includes the root's
		// own sprite, which UpdateFill skips.
		mChild = GetComponentsInChildren<UIBasicSprite>();

		for (int i = 0; mChild != null && i < mChild.Length; i++)
		{
			// Sprites already Filled keep their own fill direction; only the rest are switched to
			// vertical.
			if(mChild[i].type != UIBasicSprite.Type.Filled)
			{
				mChild[i].type = UIBasicSprite.Type.Filled;
				mChild[i].fillDirection = UIBasicSprite.FillDirection.Vertical;
			}
		}
	}

	public void UpdateFill(float fill)
	{
		mRoot.fillAmount = fill;
		for (int i = 0; mChild != null && i < mChild.Length; i++)
		{
			if (mChild[i] == mRoot) continue;
			float rootHeight_down_y = mRoot.height * 0.5f;
			float child_down_y = mChild[i].transform.localPosition.y - mChild[i].height * 0.5f;
			// Fill line minus child bottom: root 100 high at fill 0.3 puts the line at -20, so a
			// 40-high child at y -30 fills 30/40 = 0.75.
			float filledHeight = rootHeight_down_y - child_down_y - mRoot.height * (1f - fill);
			mChild[i].fillAmount = filledHeight / mChild[i].height;
		}
	}
}
