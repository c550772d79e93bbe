/*
 * Saved unlocked stage ids; a stage counts as locked unless its id is listed.
 */
using System;
using System.Collections.Generic;
using DB.Meta;

namespace SaveData
{
	[Serializable]
	public class UnlockedStagesSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public List<int> unlockedStageIds = new List<int>();

		public bool IsStageLocked(int order, int raceChainId)
		{
			// Order and race chain id are first turned into a stage id by StageMetaGrom.
			return !unlockedStageIds.Contains(StageMetaGrom.OrderAndRaceChainIdToStageId(order, raceChainId));
		}
	}
}
