// Replacement for NGUI's inventory example types (InvBaseItem, InvGameItem, InvDatabase,
// InvEquipment, UIItemStorage, UIItemSlot), written from the callers in src/.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item's definition, shared by every copy of it.</summary>
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head, Hands, Feet }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
	/// <summary>Prefab shown on the character while equipped; may be null.</summary>
	public GameObject attachment;
}

/// <summary>One copy of an item, with its own quality and level.</summary>
public class InvGameItem
{
	/// <summary>Worst to best.</summary>
	public enum Quality { Ruined, Cracked, Battered, Rough, Plain, Solid, Fine, Keen, Rare, Noble, Mythic, Peerless }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

/// <summary>A list of item definitions; every database registers itself when it wakes.</summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake() { list.Add(this); }

	/// <summary>The item with that id from any registered database, or null.</summary>
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

/// <summary>What a character wears, one item a slot; equipped items' prefabs show at the attachment points.</summary>
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item in its base item's slot and returns what was there.</summary>
	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	/// <summary>Swaps the slot's item; an item of another slot is handed back unchanged.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		foreach (InvAttachmentPoint ap in gameObject.GetComponentsInChildren<InvAttachmentPoint>())
			if (ap.slot == slot) ap.Attach(item != null ? item.baseItem.attachment : null);
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}
}

/// <summary>A bag of maxItemCount places.</summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem(int index) { return index < mItems.Count ? mItems[index] : null; }

	/// <summary>Puts the item at index and returns what was there; past maxItemCount the item is handed back.</summary>
	public InvGameItem Replace(int index, InvGameItem item)
	{
		if (index < 0 || index >= maxItemCount) return item;
		while (mItems.Count <= index) mItems.Add(null);
		InvGameItem prev = mItems[index];
		mItems[index] = item;
		return prev;
	}
}

/// <summary>A slot that shows an item and swaps it with the one held on the cursor when clicked.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem mDraggedItem;

	abstract protected InvGameItem observedItem { get; }
	abstract protected InvGameItem Replace(InvGameItem item);

	void OnClick() { mDraggedItem = Replace(mDraggedItem); }

	void Update()
	{
		TextMesh label = GetComponent<TextMesh>();
		InvGameItem item = observedItem;
		if (label != null) label.text = item == null ? "" : item.quality + " " + item.baseItem.name + " " + item.itemLevel;
	}
}

public static class NGUITools
{
	/// <summary>From min to max, both included.</summary>
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
