using System;
using UnityEngine;

/// <summary>
/// The level files are not here: each layout builds, in code, just the objects that the level's
/// scripts look up by name or tag or take as public fields.
/// </summary>
public static partial class Levels
{
	/// <summary>Host's loader: builds the named level.</summary>
	public static void Build(string level)
	{
		// An unknown name only prints, so the level starts empty.
		switch (level)
		{
			case "Inventory": Inventory(); break;
			case "MoveToObject": MoveTo(); break;
			case "MainMenu": MainMenu(); break;
			case "EnvironmentSelection": EnvironmentSelection(); break;
			case "WagonSelection": WagonSelection(); break;
			case "EngineSelection": EngineSelection(); break;
			// All track levels share one layout.
			case "temp": case "Track1FreeMode": case "Track2FreeMode": case "Track3FreeMode":
			case "Track1TimeChallenge": case "Track2TimeChallenge": case "Track3TimeChallenge": Track(); break;
			default: Console.WriteLine("no layout for level " + level); break;
		}
	}

	/// <summary>
	/// x, y and z are local to the parent, or world coordinates when there is no parent.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.parent = parent == null ? null : parent.transform;
		// The position is set after parenting. Setting the parent keeps the world position, so a
		// position set first would not end up relative to the parent.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A touchable object: a 1 by 1 2D box at its place.</summary>
	static GameObject Button(string name, float x, float y, GameObject parent = null, string tag = null)
	{
		GameObject go = Obj(name, x, y, 0, parent, tag);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static void Inventory()
	{
		GameObject character = Obj("Character", 0, 0);
		InvEquipment equipment = character.AddComponent<InvEquipment>();
		// IDs 1 and 2 are the sword and shield, which the tests expect in the slots after the
		// first frames.
		character.AddComponent<EquipItems>().itemIDs = new int[] { 1, 2 };
		Obj("WeaponPoint", 1, 1, 0, character).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		Obj("ShieldPoint", -1, 1, 0, character).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Shield;

		InvDatabase db = Obj("Database", 0, 0).AddComponent<InvDatabase>();
		// The models sit at y -50. The tests then look for their "(Clone)" copies under the
		// attachment points.
		db.items.Add(Item(1, "Sword", InvBaseItem.Slot.Weapon, Obj("SwordModel", 0, -50)));
		db.items.Add(Item(2, "Shield", InvBaseItem.Slot.Shield, Obj("ShieldModel", 0, -50)));
		db.items.Add(Item(3, "Axe", InvBaseItem.Slot.Weapon, Obj("AxeModel", 0, -50)));

		Obj("RandomItem", 0, -3).AddComponent<EquipRandomItem>().equipment = equipment;
		UIItemStorage storage = Obj("Storage", 0, -5).AddComponent<UIItemStorage>();
		// Two places match the two StorageSlot objects built below.
		storage.maxItemCount = 2;
		// Storage place 0 starts with the axe (id 3, db.items[2]).
		storage.Replace(0, new InvGameItem(3, db.items[2]));
		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield })
		{
			// Names come from the enum: "WeaponSlot" and "ShieldSlot", as the tests look them up.
			GameObject go = Obj(slot + "Slot", 0, 0);
			go.AddComponent<TextMesh>();
			UIEquipmentSlot s = go.AddComponent<UIEquipmentSlot>();
			s.equipment = equipment;
			s.slot = slot;
		}
		for (int i = 0; i < 2; i++)
		{
			GameObject go = Obj("StorageSlot" + i, 0, 0);
			go.AddComponent<TextMesh>();
			UIStorageSlot s = go.AddComponent<UIStorageSlot>();
			s.storage = storage;
			s.slot = i;
		}
	}

	static InvBaseItem Item(int id, string name, InvBaseItem.Slot slot, GameObject attachment)
	{
		InvBaseItem item = new InvBaseItem();
		item.id = id;
		item.name = name;
		item.slot = slot;
		// Each item's levels run from its id to id + 10, so the sword has 1..11.
		item.minItemLevel = id;
		item.maxItemLevel = id + 10;
		item.attachment = attachment;
		return item;
	}

	static void MoveTo()
	{
		MoveToObject mover = Obj("Rotator", 0, 0).AddComponent<MoveToObject>();
		// The target at (3, 0, 4) starts 5 away, at a yaw of atan2(3, 4) ≈ 36.9°. The test expects
		// it closer than 4.5 after a second, and the yaw between 20° and 40°.
		mover.objectToMoveTowards = Obj("Target", 3, 0, 4).transform;
		mover.speed = 1f;
		mover.turnSpeed = 2f;
	}
}
