using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attach this to a button to equip a random item on the target equipment script.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Draws only from the first database in the list.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		// With no items, the click does nothing.
		if (items.Count == 0) return;

		// Number of item qualities
		int count = 12; // 12 as of NGUI 2.7.0

		// The upper bound is exclusive, so i is always a valid index.
		int i = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[i];

		InvGameItem item = new InvGameItem(i, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, count);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
