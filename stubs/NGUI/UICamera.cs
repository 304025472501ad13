// Stands in for NGUI's UICamera: sends press, drag, drop, release and click messages to objects. No screen ray casts:
// the caller names what the pointer is over (hoveredObject) and drives the pointer with the stand-in's own
// Press / Drag / Release / Click entry (tests and runs).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public delegate bool GetKeyStateFunc(KeyCode key);
	public delegate float GetAxisFunc(string name);
	public delegate bool GetAnyKeyFunc();
	public delegate void OnScreenResize();
	public delegate void OnCustomInput();
	public delegate void OnSchemeChange();
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);
	public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
	public delegate void MoveDelegate(Vector2 delta);
	public delegate int GetTouchCountCallback();
	public delegate MouseOrTouch GetTouchCallback(int index);

	/// <summary>The one pointer: where it is, what it pressed, whether a drag began.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public GameObject pressed;
		public bool dragStarted;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static Vector2 lastTouchPosition;
	static GameObject mHover;

	static UICamera()
	{
		EngineLoop.Resetting += () => { currentTouch = new MouseOrTouch(); lastTouchPosition = Vector2.zero; mHover = null; };
	}

	/// <summary>The object under the pointer; changing it sends OnHover(false) to the old one and OnHover(true) to the new one.</summary>
	public static GameObject hoveredObject
	{
		get { return mHover; }
		set
		{
			if (mHover == value) return;
			Send(mHover, "OnHover", false);
			mHover = value;
			Send(mHover, "OnHover", true);
		}
	}

	static void Send(GameObject go, string msg, object arg)
	{
		if (go != null) go.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Presses go at pos (go becomes the hovered object): OnPress(true). The pointer misses an object
	/// whose collider is disabled: nothing happens.</summary>
	public static void Press(GameObject go, Vector2 pos)
	{
		Collider c = go != null ? go.GetComponent<Collider>() : null;
		if (c != null && !c.enabled) return;
		currentTouch = new MouseOrTouch { pos = pos, pressed = go };
		lastTouchPosition = pos;
		hoveredObject = go;
		Send(go, "OnPress", true);
	}

	/// <summary>Moves the pressed pointer by delta: OnDragStart on the first move, then OnDrag(delta), to the pressed object.</summary>
	public static void Drag(Vector2 delta)
	{
		MouseOrTouch t = currentTouch;
		if (t.pressed == null || delta == Vector2.zero) return;
		t.delta = delta;
		t.pos += delta;
		lastTouchPosition = t.pos;
		if (!t.dragStarted)
		{
			t.dragStarted = true;
			Send(t.pressed, "OnDragStart", null);
		}
		Send(t.pressed, "OnDrag", delta);
	}

	/// <summary>Lets go: after a drag, OnDrop(pressed) to the hovered object and OnDragEnd to the pressed one;
	/// then OnPress(false); with no drag and the pointer still on the pressed object, OnClick.</summary>
	public static void Release()
	{
		MouseOrTouch t = currentTouch;
		GameObject go = t.pressed;
		if (go == null) return;
		t.pressed = null;
		if (t.dragStarted)
		{
			Send(hoveredObject, "OnDrop", go);
			Send(go, "OnDragEnd", null);
		}
		Send(go, "OnPress", false);
		if (!t.dragStarted && hoveredObject == go) Send(go, "OnClick", null);
	}

	/// <summary>Press and release on go where the pointer is.</summary>
	public static void Click(GameObject go)
	{
		Press(go, lastTouchPosition);
		Release();
	}
}
