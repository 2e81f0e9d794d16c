using UnityEngine;

/// <summary>
/// Attach this script to automatically add specified items to the equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// A null or empty list equips nothing, but the script still removes itself.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Make sure the object has equipment
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds equipment if absent, so the items always have a target.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Number of item qualities
			int count = 12; // 12 as of NGUI 2.7.0

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					// The upper bound is exclusive, so quality is 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, count);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Removes only this component, so equipping happens once per object.
		Destroy(this);
	}
}
