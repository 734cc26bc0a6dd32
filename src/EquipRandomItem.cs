/*
 * On click, picks a random base item from the first InvDatabase entry, gives it a random quality
 * and level, and equips it on the assigned equipment.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script that equips a random item on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick()
	{
		if (equipment == null) return;

		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int qualityCount = 12;
		// The list index is also passed to InvGameItem as the item ID.
		int id = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[id];

		InvGameItem item = new InvGameItem(id, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
