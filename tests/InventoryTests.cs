/*
 * Plays the Inventory and MoveToObject levels through Play, which rebuilds the level and resets
 * shared static state for each test. The tests then run click and wait commands and read slot
 * labels, the models under WeaponPoint and InvEquipment's items. Clicking storage, then an
 * equipment slot, then storage again carries an item on the cursor.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
	[Fact]
	public void ItemsAreEquippedAttachedAndSwappedThroughTheCursor()
	{
		Play.Level("Inventory");
		Play.Do("wait 0.05");
		Assert.Contains("Sword", Play.Get<TextMesh>("WeaponSlot").text);
		Assert.Contains("Shield", Play.Get<TextMesh>("ShieldSlot").text);
		Assert.Contains("children=SwordModel(Clone)", Play.Show("WeaponPoint"));

		Play.Do("click StorageSlot0", "click WeaponSlot", "click StorageSlot0", "wait 0.05");
		Assert.Contains("Axe", Play.Get<TextMesh>("WeaponSlot").text);
		Assert.Contains("Sword", Play.Get<TextMesh>("StorageSlot0").text);
		Assert.Contains("children=AxeModel(Clone)", Play.Show("WeaponPoint"));
		// The axe's model is expected at world position (1, 1, 0) once equipped.
		Assert.Equal(new Vector3(1, 1, 0), Host.Find("AxeModel(Clone)").transform.position);

		InvEquipment equipment = Play.Get<InvEquipment>("Character");
		InvGameItem weapon = equipment.GetItem(InvBaseItem.Slot.Weapon), shield = equipment.GetItem(InvBaseItem.Slot.Shield);
		Play.Do("click RandomItem");
		// The random item may land in either slot, so the test only requires that one of the two
		// changes.
		Assert.True(equipment.GetItem(InvBaseItem.Slot.Weapon) != weapon || equipment.GetItem(InvBaseItem.Slot.Shield) != shield);
	}

	[Fact]
	public void AnUnknownIdEquipsNothingAndWarns()
	{
		Play.Level("Inventory");
		// The ids are replaced before any frame runs, so EquipItems sees 99 when it first acts,
		// during the wait.
		Play.Get<EquipItems>("Character").itemIDs = new int[] { 99 };
		Assert.Contains("Can't resolve the item ID of 99", Play.Do("wait 0.05"));
		Assert.Equal("", Play.Get<TextMesh>("WeaponSlot").text);
		// EquipItems is expected to have removed itself even though it equipped nothing.
		Assert.Null(Play.Get<EquipItems>("Character"));
	}

	[Fact]
	public void AnItemOfAnotherSlotIsHandedBack()
	{
		Play.Level("Inventory");
		// The shield slot refuses the axe, so the last click drops it back into storage.
		Play.Do("wait 0.05", "click StorageSlot0", "click ShieldSlot", "click StorageSlot0", "wait 0.05");
		Assert.Contains("Shield", Play.Get<TextMesh>("ShieldSlot").text);
		Assert.Contains("Axe", Play.Get<TextMesh>("StorageSlot0").text);
	}

	[Fact]
	public void MoveToObjectClosesOnItsTargetAndTurnsTowardIt()
	{
		Play.Level("MoveToObject");
		Play.Do("wait 1");
		Transform rotator = Host.Find("Rotator").transform;
		Assert.True((Host.Find("Target").transform.position - rotator.position).magnitude < 4.5f);
		Assert.InRange(rotator.eulerAngles.y, 20f, 40f);
	}
}
