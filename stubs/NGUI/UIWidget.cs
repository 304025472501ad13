// Stands in for NGUI's widgets: UIWidget, UIBasicSprite, UISprite, UILabel, UITexture, UI2DSprite (the state they draw with).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public delegate void OnDimensionsChanged();
	public delegate void OnPostFillCallback(UIWidget widget);
	public delegate bool HitCheck(Vector3 worldPos);

	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

	public Type type = Type.Simple;
	public FillDirection fillDirection = FillDirection.Radial360;
	float mFillAmount = 1f;

	/// <summary>The drawn share of a Filled sprite, kept within 0..1.</summary>
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UITexture : UIBasicSprite { }

public class UI2DSprite : UIBasicSprite
{
	public Sprite sprite2D;
}

public class UILabel : UIWidget
{
	public string text = "";
}
