using UnityEngine;

/// <summary>
/// Simple script that interprets what's in the storage slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	protected override InvGameItem observedItem { get { return storage != null ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// With no storage, the item comes back unchanged. slot is the index into storage.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item) { return storage != null ? storage.Replace(slot, item) : item; }
}
