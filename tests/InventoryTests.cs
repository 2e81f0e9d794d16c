/*
 * Exercises the inventory scripts: EquipItems fills an InvEquipment from item IDs on its first
 * step, the random-item button equips from the InvDatabase, and the storage and equipment slots
 * hand an item on through the shared UIItemSlot.carried. Each test reads the equipment, storage
 * and carried item afterwards. Some clicks are made with the equipment, storage or item list
 * missing.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class InventoryTests : SceneTest
{
    [Fact]
    public void EquipItemsEquipsEachListedItemOnceAndRemovesItself()
    {
        Scene scene = new Scene();
        // EquipItems acts on the first step, not when the scene is created.
        Engine.Step(0.02f);
        InvGameItem weapon = scene.equipment.GetItem(InvBaseItem.Slot.Weapon), armor = scene.equipment.GetItem(InvBaseItem.Slot.Armor);
        Assert.Equal((1, 2), (weapon.baseItem.id, armor.baseItem.id));
        // Level and quality are random, so only their ranges are checked.
        Assert.InRange(armor.itemLevel, 5, 15);
        Assert.InRange((int)armor.quality, 0, 11);
        // Having equipped its items, the component removes itself.
        Assert.Null(scene.equipment.GetComponent<EquipItems>());
    }

    [Fact]
    public void EquipItemsAddsEquipmentWarnsOnUnknownIdsAndSkipsAnEmptyList()
    {
        new Scene();
        GameObject listed = new GameObject("Listed"), empty = new GameObject("Empty");
        listed.AddComponent<EquipItems>().itemIDs = new[] { 99, 3 };
        empty.AddComponent<EquipItems>().itemIDs = new int[0];
        // The unknown-ID warning goes to the console, so output is captured and restored in
        // finally even if the step throws.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { Engine.Step(0.02f); }
        finally { Console.SetOut(console); }

        Assert.Contains("Can't resolve the item ID of 99", log.ToString());
        // ID 99 is skipped and ID 3 still lands in the weapon slot, on an InvEquipment the
        // component added itself.
        Assert.Equal(3, listed.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon).baseItem.id);
        // An empty list adds no equipment but still removes the component.
        Assert.Null(empty.GetComponent<InvEquipment>());
        Assert.Null(empty.GetComponent<EquipItems>());
    }

    [Fact]
    public void RandomItemIsEquippedOnClickUnlessThereIsNoEquipmentOrNoItem()
    {
        Scene scene = new Scene();
        scene.randomItem.SendMessage("OnClick");
        // The item is random, so either slot may hold it.
        InvGameItem item = scene.equipment.GetItem(InvBaseItem.Slot.Weapon) ?? scene.equipment.GetItem(InvBaseItem.Slot.Armor);
        Assert.Contains(item.baseItem, scene.database.items);
        Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);

        // Clicks with no equipment, then with an empty item list, must leave the first item
        // equipped.
        scene.randomItem.equipment = null;
        scene.randomItem.SendMessage("OnClick");
        scene.randomItem.equipment = scene.equipment;
        scene.database.items.Clear();
        scene.randomItem.SendMessage("OnClick");
        Assert.Equal(item, scene.equipment.GetItem(item.baseItem.slot));
    }

    [Fact]
    public void SlotsMoveTheItemIntoEquipmentAndTheOldOneIntoTheHand()
    {
        Scene scene = new Scene();
        Engine.Step(0.02f);
        InvGameItem stored = scene.storage.GetItem(0), old = scene.equipment.GetItem(InvBaseItem.Slot.Weapon);
        // Clicking storage lifts item 0 into the hand; clicking the equipment slot then equips it
        // and puts the old weapon in the hand.
        scene.storageSlot.SendMessage("OnClick");
        Assert.Null(scene.storage.GetItem(0));
        scene.equipmentSlot.SendMessage("OnClick");
        Assert.Equal(stored, scene.equipment.GetItem(InvBaseItem.Slot.Weapon));
        Assert.Equal(old, UIItemSlot.carried);

        // With either container missing, clicks leave the carried item untouched.
        scene.equipmentSlot.equipment = null;
        scene.equipmentSlot.SendMessage("OnClick");
        scene.storageSlot.storage = null;
        scene.storageSlot.SendMessage("OnClick");
        Assert.Equal(old, UIItemSlot.carried);
    }
}
