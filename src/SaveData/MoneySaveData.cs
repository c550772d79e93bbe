/*
 * Saved coins and gold; Set updates both and raises a single save event.
 */
using System;

namespace SaveData
{
	[Serializable]
	public class MoneySaveData : ISaveData
	{
		public int money;
		public int gold;

		public event Action<ISaveData> DataInvalidatedEvent;

		public void Set(int money, int gold)
		{
			this.money = money;
			this.gold = gold;
			DataInvalidatedEvent.Call(this);
		}
	}
}
