using UnityEngine;

/// <summary>
/// Inventory example: Storage slot is able to contain an item.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;	// Storage that will be modified when something happens to this slot
	/// <summary>
	/// Defaults to 0, so slots left unset all share the storage's first index.
	/// </summary>
	public int slot = 0;			// Slot index within the storage

	// Item in the storage slot
	override protected InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	// Try to store the specified item and return whatever was not stored
	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no storage assigned, the item is returned untouched, meaning nothing was stored.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
