using UnityEngine;

/// <summary>
/// Example script showing how to draw an inventory slot. The slot will be filled with item's icon.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the storage; defaults to the first slot.
	/// </summary>
	public int slot = 0;

	/// <summary>
	/// The source of data is the database itself.
	/// </summary>

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }
	/// <summary>
	/// Without storage, nothing is stored and the same item is handed back.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
