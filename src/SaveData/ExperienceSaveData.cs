using System;
using System.Collections.Generic;

namespace SaveData
{
	[Serializable]
	public class ExperienceSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public List<int> rewardedLevels = new List<int>();

		public bool IsLevelRewarded(int level)
		{
			return rewardedLevels.Contains(level);
		}

		public void SetLevelRewarded(int level)
		{
			rewardedLevels.Add(level);
			DataInvalidatedEvent.Call(this);
		}
	}
}
