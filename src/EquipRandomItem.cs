using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inventory example: Create a random item out of what's available in InvDatabase, and equip it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database's items are drawn from; an empty list leaves equipment
		// unchanged.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int qualityCount = 12;
		int randomID = Random.Range(0, items.Count);
		InvBaseItem itemBase = items[randomID];

		// randomID is the item's list index and also serves as its id.
		InvGameItem item = new InvGameItem(randomID, itemBase);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		item.itemLevel = NGUITools.RandomRange(itemBase.minItemLevel, itemBase.maxItemLevel);
		equipment.Equip(item);
	}
}
