/*
 * Stores the last selected car id; every set raises the save event, even for the same value.
 */
using System;

namespace SaveData
{
	[Serializable]
	public class CarSelectionSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public int lastCarSelectedId
		{
			get { return m_lastCarSelectedId; }
			set
			{
				m_lastCarSelectedId = value;
				DataInvalidatedEvent.Call(this);
			}
		}

		int m_lastCarSelectedId;
	}
}
