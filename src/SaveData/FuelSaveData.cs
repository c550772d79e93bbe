/*
 * Saved amount of fuel spent; SetSpent stores it and raises the save event.
 */
using System;

namespace SaveData
{
	[Serializable]
	public class FuelSaveData : ISaveData
	{
		public int spent;

		public event Action<ISaveData> DataInvalidatedEvent;

		public void SetSpent(int value)
		{
			spent = value;
			DataInvalidatedEvent.Call(this);
		}
	}
}
