using System;

namespace SaveData
{
	[Serializable]
	public class CarSelectionSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public int lastCarSelectedId;
	}
}
