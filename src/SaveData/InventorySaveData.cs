/*
 * Saved inventory items; callers change the list, then call Save to raise the save event.
 */
using System;
using System.Collections.Generic;

namespace SaveData
{
	[Serializable]
	public class InventorySaveData : ISaveData
	{
		public List<InventoryItem> items = new List<InventoryItem>();

		public event Action<ISaveData> DataInvalidatedEvent;

		public void Save()
		{
			DataInvalidatedEvent.Call(this);
		}
	}
}
