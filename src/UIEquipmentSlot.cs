using UnityEngine;

/// <summary>
/// Inventory example: Equipment slot is able to wear or remove equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Slot type and equipment are set per instance; with no equipment, observedItem reads null.
	/// </summary>
	public InvEquipment equipment;		// Equipment that will be modified when something happens to this slot
	public InvBaseItem.Slot slot;		// Slot type define which equipment slot this corresponds to

	// Item in the equipment matching the specified slot
	override protected InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	// Try to equip the specified item and return whatever was not equipped
	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no equipment assigned, the item is handed back unchanged, meaning nothing was
		// equipped.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
