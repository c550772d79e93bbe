/*
 * Saved rewarded flag, changed only by SetRewardedState; SaveDataManager still restores the
 * private setter on load.
 */
using System;

namespace SaveData
{
	[Serializable]
	public class FacebookSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public bool rewarded { get; private set; }

		public void SetRewardedState(bool rewarded)
		{
			this.rewarded = rewarded;
			DataInvalidatedEvent.Call(this);
		}
	}
}
