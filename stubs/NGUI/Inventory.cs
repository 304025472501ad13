// Stands in for NGUI's inventory example classes that the game's EquipItems, EquipRandomItem, InvAttachmentPoint,
// UIEquipmentSlot and UIStorageSlot build on: InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemStorage, UIItemSlot.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>An item kind: where it is worn, its level range, what is attached when it is equipped.</summary>
public class InvBaseItem
{
	public enum Slot { None, Head, Body, Hands, Feet, Weapon, Shield, Trinket }

	public int id16;
	public string name;
	public string iconName;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

/// <summary>One item owned by someone: an id, its kind, a quality and a level.</summary>
public class InvGameItem
{
	public enum Quality { Broken, Worn, Plain, Fine, Sturdy, Polished, Superior, Crafted, Enchanted, Rare, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi) { this.id = id; baseItem = bi; }
}

/// <summary>A set of item kinds; every enabled database is in list.</summary>
public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> mList = new List<InvDatabase>();

	public int databaseID;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static List<InvDatabase> list { get { mList.RemoveAll(d => d == null); return mList; } }

	void OnEnable() { if (!mList.Contains(this)) mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	/// <summary>The item kind of a 32-bit id: database id in the high 16 bits, the item's id16 in the low 16.</summary>
	public static InvBaseItem FindByID(int id32)
	{
		int dbID = (id32 >> 16) & 0xFFFF, itemID = id32 & 0xFFFF;
		foreach (InvDatabase db in list)
		{
			if (db.databaseID != dbID) continue;
			foreach (InvBaseItem item in db.items) if (item != null && item.id16 == itemID) return item;
		}
		return null;
	}
}

/// <summary>What a character wears, one item per slot; equipping attaches the item's prefab at the character's
/// InvAttachmentPoints of that slot.</summary>
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	/// <summary>Wears item in its own slot; returns what that slot held (or the item itself if it has no slot).</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null) return item;
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>Puts item (null: nothing) in slot and returns what was there. An item of another slot is refused
	/// and comes back.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None) return item;
		if (item != null && (item.baseItem == null || item.baseItem.slot != slot)) return item;
		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;
		GameObject prefab = item != null ? item.baseItem.attachment : null;
		// InvAttachmentPoint lives in the game's own scripts, which this assembly cannot name: it is reached by name.
		foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>())
		{
			if (mb.GetType().Name != "InvAttachmentPoint") continue;
			FieldInfo f = mb.GetType().GetField("slot");
			if (f != null && (InvBaseItem.Slot)f.GetValue(mb) == slot)
				mb.GetType().GetMethod("Attach").Invoke(mb, new object[] { prefab });
		}
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return mItems[(int)slot]; }
}

/// <summary>A bag of maxItemCount numbered places.</summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < mItems.Count ? mItems[slot] : null; }

	/// <summary>Puts item in place slot and returns what was there; outside the bag the item comes back.</summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

/// <summary>A place on screen showing one item (its icon). A click or a drag picks the item up (Replace(null));
/// a click or a drop with an item in hand puts it down (Replace(item)), and whatever comes back stays in hand.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UISprite icon;

	static InvGameItem mDraggedItem;
	InvGameItem mItem;
	bool mShown;

	static UIItemSlot() { EngineLoop.Resetting += () => mDraggedItem = null; }

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (mDraggedItem != null) OnDrop(null);
		else if (observedItem != null) mDraggedItem = Replace(null);
	}

	void OnDrag(Vector2 delta)
	{
		if (mDraggedItem == null && observedItem != null) mDraggedItem = Replace(null);
	}

	void OnDrop(GameObject go)
	{
		if (mDraggedItem != null) mDraggedItem = Replace(mDraggedItem);
	}

	void Update()
	{
		InvGameItem item = observedItem;
		if (mShown && item == mItem) return;
		mShown = true;
		mItem = item;
		if (icon == null) return;
		icon.spriteName = item != null ? item.baseItem.iconName : null;
		icon.enabled = item != null;
	}
}
