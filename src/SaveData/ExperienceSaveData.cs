/*
 * Saved player level, experience and the levels already rewarded; each setter raises the save
 * event.
 */
using System;
using System.Collections.Generic;

namespace SaveData
{
	[Serializable]
	public class ExperienceSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public List<int> rewardedLevels = new List<int>();
		/// <summary>
		/// A new save starts at level 1.
		/// </summary>
		public int level = 1;
		public int experience;

		public bool IsLevelRewarded(int level)
		{
			return rewardedLevels.Contains(level);
		}

		public void SetLevelRewarded(int level)
		{
			// No duplicate check, so a level can be listed twice.
			rewardedLevels.Add(level);
			DataInvalidatedEvent.Call(this);
		}

		public void SetExperience(int experience, int level)
		{
			this.experience = experience;
			this.level = level;
			DataInvalidatedEvent.Call(this);
		}
	}
}
