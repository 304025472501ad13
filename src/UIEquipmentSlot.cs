using UnityEngine;

/// <summary>
/// Simple script that interprets what's in the equipment slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	protected override InvGameItem observedItem { get { return equipment != null ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// With no equipment, Replace returns the item unchanged and the slot observes nothing.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item) { return equipment != null ? equipment.Replace(slot, item) : item; }
}
