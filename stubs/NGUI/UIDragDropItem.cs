// Stands in for NGUI's UIDragDropItem: an item that a press-and-move drags by the pointer's delta and that, on
// release, is handed the object under the pointer.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	protected Transform mTrans;
	protected Collider mCollider;
	protected bool mDragging;

	protected virtual void Start() { Cache(); }

	void Cache()
	{
		if (mTrans == null) mTrans = transform;
		if (mCollider == null) mCollider = GetComponent<Collider>();
	}

	protected virtual void OnDragStart()
	{
		if (!enabled) return;
		Cache();
		OnDragDropStart();
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		if (mDragging) OnDragDropMove(delta);
	}

	protected virtual void OnDragEnd()
	{
		if (!mDragging) return;
		OnDragDropRelease(UICamera.hoveredObject);
		OnDragDropEnd();
	}

	/// <summary>The drag begins: the item's collider is off while it moves, so the pointer finds what lies under it.</summary>
	protected virtual void OnDragDropStart()
	{
		mDragging = true;
		if (mCollider != null) mCollider.enabled = false;
	}

	protected virtual void OnDragDropMove(Vector2 delta)
	{
		mTrans.localPosition += new Vector3(delta.x, delta.y, 0f);
	}

	/// <summary>Dropped on surface (the hovered object, may be null): the collider is back on.</summary>
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if (mCollider != null) mCollider.enabled = true;
	}

	protected virtual void OnDragDropEnd()
	{
		mDragging = false;
	}
}
