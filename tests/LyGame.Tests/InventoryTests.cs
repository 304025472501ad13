/*
 * Checks NGUI's inventory scripts end to end in one test. An item database with ID 2 holds three
 * items, and a hero gets attachment points for weapon, head and shield. EquipItems fills the
 * hero's InvEquipment at the first step. A shield then moves between a storage slot and an
 * equipment slot by clicks, and a drag onto the wrong slot is refused. Last, a chest click equips
 * one random item. Slot icons are refreshed by the frame loop, so each icon check follows a
 * TestEngine.Step after the move it checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Slot = InvBaseItem.Slot;

// J22: NGUI's inventory example scripts (EquipItems, EquipRandomItem, InvAttachmentPoint, UIEquipmentSlot,
// UIStorageSlot) on the NGUI stand-in's inventory classes, in the frame loop, with NGUI's camera messages.
public class InventoryTests
{
    /// <summary>
    /// Creates a child of owner carrying an InvAttachmentPoint for slot; equipped items' attachment
    /// prefabs are cloned under it.
    /// </summary>
    static Transform Point(GameObject owner, string name, Slot slot)
    {
        var go = new GameObject(name);
        go.transform.parent = owner.transform;
        go.AddComponent<InvAttachmentPoint>().slot = slot;
        return go.transform;
    }

    /// <summary>
    /// Builds a slot view with a child "Icon" sprite assigned to icon, which is where the slot's
    /// item sprite name shows.
    /// </summary>
    static T SlotView<T>(string name) where T : UIItemSlot
    {
        var go = new GameObject(name);
        T view = go.AddComponent<T>();
        var icon = new GameObject("Icon");
        icon.transform.parent = go.transform;
        view.icon = icon.AddComponent<UISprite>();
        return view;
    }

    [Fact]
    public void ItemsAreEquippedAtStartByAChestAndMovedBetweenSlots()
    {
        TestEngine.Reset();
        var db = new GameObject("Items").AddComponent<InvDatabase>();
        db.databaseID = 2;
        var sword = new InvBaseItem { id16 = 1, name = "Sword", iconName = "sword", slot = Slot.Weapon, minItemLevel = 3, maxItemLevel = 5, attachment = new GameObject("SwordArt") };
        var helm = new InvBaseItem { id16 = 7, name = "Helm", iconName = "helm", slot = Slot.Head, attachment = new GameObject("HelmArt") };
        var shield = new InvBaseItem { id16 = 9, name = "Shield", iconName = "shield", slot = Slot.Shield, attachment = new GameObject("ShieldArt") };
        db.items.AddRange(new[] { sword, helm, shield });

        // EquipItems equips its ids at Start, attaching each item's prefab at the matching point, then removes itself.
        var hero = new GameObject("Hero");
        Transform hand = Point(hero, "Hand", Slot.Weapon), head = Point(hero, "Head", Slot.Head), arm = Point(hero, "Arm", Slot.Shield);
        // Each ID is the database ID shifted left 16 bits, or'd with the item's id16: (2 << 16) |
        // 1 = 131073 is the sword. Item 99 is not in the database, which produces the logged error
        // below.
        hero.AddComponent<EquipItems>().itemIDs = new[] { (2 << 16) | 1, (2 << 16) | 7, (2 << 16) | 99 };
        TestEngine.Step();
        var equipment = hero.GetComponent<InvEquipment>();
        Assert.Same(sword, equipment.GetItem(Slot.Weapon).baseItem);
        // The sword's level is drawn between its minItemLevel 3 and maxItemLevel 5.
        Assert.InRange(equipment.GetItem(Slot.Weapon).itemLevel, 3, 5);
        Assert.Same(helm, equipment.GetItem(Slot.Head).baseItem);
        Assert.Equal("SwordArt(Clone)", hand.GetChild(0).name);
        Assert.Equal("HelmArt(Clone)", head.GetChild(0).name);
        // No shield ID was listed, so the arm point gets no clone.
        Assert.Equal(0, arm.childCount);
        Assert.Contains(TestEngine.Log, l => l.Contains("Can't resolve the item ID of " + ((2 << 16) | 99)));
        Assert.Null(hero.GetComponent<EquipItems>());

        var bag = new GameObject("Bag").AddComponent<UIItemStorage>();
        var buckler = new InvGameItem((2 << 16) | 9, shield);
        bag.Replace(0, buckler);
        var bagSlot = SlotView<UIStorageSlot>("BagSlot");
        bagSlot.storage = bag;
        var shieldSlot = SlotView<UIEquipmentSlot>("ShieldSlot");
        shieldSlot.equipment = equipment;
        shieldSlot.slot = Slot.Shield;
        var headSlot = SlotView<UIEquipmentSlot>("HeadSlot");
        headSlot.equipment = equipment;
        headSlot.slot = Slot.Head;
        // One step lets the slot views read their items; the shield slot is still empty, so its
        // icon is off.
        TestEngine.Step();
        Assert.Equal("shield", bagSlot.icon.spriteName);
        Assert.False(shieldSlot.icon.enabled);

        // From the bag to the shield slot by click, and back.
        UICamera.Click(bagSlot.gameObject);
        // The first click lifts the bag's item into the pointer's hand, leaving slot 0 empty until
        // the equipment slot is clicked.
        Assert.Null(bag.GetItem(0));
        UICamera.Click(shieldSlot.gameObject);
        Assert.Same(buckler, equipment.GetItem(Slot.Shield));
        Assert.Equal("ShieldArt(Clone)", arm.GetChild(0).name);
        // The attachment clone appears at once, but the icons change only after this frame.
        TestEngine.Step();
        Assert.False(bagSlot.icon.enabled);
        Assert.Equal("shield", shieldSlot.icon.spriteName);
        UICamera.Click(shieldSlot.gameObject);
        UICamera.Click(bagSlot.gameObject);
        Assert.Same(buckler, bag.GetItem(0));
        Assert.Null(equipment.GetItem(Slot.Shield));
        TestEngine.Step();
        Assert.Equal(0, arm.childCount);

        // A shield dragged onto the head slot is refused: the helm stays, the shield stays in hand until put back.
        UICamera.Press(bagSlot.gameObject, new Vector2(100, 100));
        // Dropping the shield on the head slot leaves the helm in place, and the shield remains
        // held, so the bag stays empty until its slot is clicked again.
        UICamera.Drag(new Vector2(40, 0));
        UICamera.hoveredObject = headSlot.gameObject;
        UICamera.Release();
        Assert.Same(helm, equipment.GetItem(Slot.Head).baseItem);
        Assert.Null(bag.GetItem(0));
        UICamera.Click(bagSlot.gameObject);
        Assert.Same(buckler, bag.GetItem(0));

        // A click on the chest equips a new item drawn from the first database.
        var chest = new GameObject("Chest").AddComponent<EquipRandomItem>();
        chest.equipment = equipment;
        var slots = new[] { Slot.Weapon, Slot.Head, Slot.Shield };
        // Items in the three slots before the chest click, so exactly one slot can be shown to
        // have changed, and its new item must belong to that slot.
        var before = slots.Select(equipment.GetItem).ToArray();
        UICamera.Click(chest.gameObject);
        var changed = slots.Where((s, i) => equipment.GetItem(s) != before[i]).ToArray();
        Assert.Single(changed);
        Assert.Equal(changed[0], equipment.GetItem(changed[0]).baseItem.slot);
    }
}
