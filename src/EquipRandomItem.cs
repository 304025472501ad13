using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Treasure chest class that you can attach to buttons. This one will contain a random item inside.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	/// <summary>
	/// Equipment that will be used to equip the item.
	/// </summary>

	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Draws only from the first database's items. The list index doubles as the id given to
		// InvGameItem. Quality is 0-11.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int classifications = 12;
		int id = Random.Range(0, items.Count);
		InvBaseItem bi = items[id];
		InvGameItem item = new InvGameItem(id, bi);
		item.quality = (InvGameItem.Quality)Random.Range(0, classifications);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
