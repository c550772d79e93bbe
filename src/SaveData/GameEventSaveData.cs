using System;
using System.Collections.Generic;

namespace SaveData
{
	/// <summary>
	/// The data block of one game event (its type and state); the instance held by the save data
	/// manager keeps the pending events.
	/// </summary>
	[Serializable]
	public class GameEventSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public string eventType;
		public int intData1;
		public int intData2;
		public bool boolData;
		public List<GameEventSaveData> pendingEvents = new List<GameEventSaveData>();

		public void Save()
		{
			DataInvalidatedEvent.Call(this);
		}
	}
}
