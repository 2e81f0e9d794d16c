// Stand-in for NGUI's inventory example parts (items, databases, equipment, storage, item slots, NGUITools),
// written from the game's inventory scripts that use them.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public enum Slot { Weapon, Armor, Helmet, Ring }

    public int id;
    public Slot slot;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

public class InvGameItem
{
    // Twelve grades, worst to best.
    public enum Quality { Ruined, Cracked, Rusty, Plain, Sound, Fine, Keen, Masterwork, Rare, Heroic, Mythic, Flawless }

    public int id;
    public InvBaseItem baseItem;
    public Quality quality;
    public int itemLevel = 1;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }
}

public class InvDatabase : MonoBehaviour
{
    // The databases in the scene; each joins when it wakes.
    public static List<InvDatabase> list = new List<InvDatabase>();

    public List<InvBaseItem> items = new List<InvBaseItem>();

    void Awake() { list.Add(this); }

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase database in list)
            foreach (InvBaseItem item in database.items)
                if (item.id == id) return item;
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

    /// <summary>
    /// Any slot takes any item here; NGUI's InvEquipment instead returns the item unchanged when
    /// its base item's slot differs from the slot asked for.
    /// </summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        InvGameItem previous = GetItem(slot);
        equipped[slot] = item;
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot) { return equipped.GetValueOrDefault(slot); }
}

public class UIItemStorage : MonoBehaviour
{
    public int maxItemCount = 8;
    readonly Dictionary<int, InvGameItem> places = new Dictionary<int, InvGameItem>();

    public InvGameItem GetItem(int slot) { return places.GetValueOrDefault(slot); }

    public InvGameItem Replace(int slot, InvGameItem item)
    {
        if (slot < 0 || slot >= maxItemCount) return item;
        InvGameItem previous = GetItem(slot);
        places[slot] = item;
        return previous;
    }
}

public abstract class UIItemSlot : MonoBehaviour
{
    // The item carried under the cursor.
    public static InvGameItem carried;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);

    void OnClick()
    {
        if (carried != null) carried = Replace(carried);
        else if (observedItem != null) carried = Replace(null);
    }
}

public static class NGUITools
{
    public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
