/*
 * Serializable VIP save record; Set overwrites level, seconds left and score together, then raises
 * DataInvalidatedEvent with this record.
 */
using System;

namespace SaveData
{
	[Serializable]
	public class VIPSaveData : ISaveData
	{
		public int level;
		public long secondsLeft;
		public int score;

		public event Action<ISaveData> DataInvalidatedEvent;

		public void Set(int level, long secondsLeft, int score)
		{
			this.level = level;
			this.secondsLeft = secondsLeft;
			this.score = score;
			DataInvalidatedEvent.Call(this);
		}
	}
}
