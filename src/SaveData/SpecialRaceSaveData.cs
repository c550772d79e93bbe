/*
 * Keeps special race stages per race type and a random race counter per stage type, copying lists
 * in and out so callers never hold the stored lists.
 */
using System;
using System.Collections.Generic;
using DB.Meta;
using DB.Meta.NonStatic;

namespace SaveData
{
	/// <summary>
	/// The stages of each special race and, per stage type, how many random races were won.
	/// </summary>
	[Serializable]
	public class SpecialRaceSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public Dictionary<RaceType, List<SpecialRaceStageData>> stages = new Dictionary<RaceType, List<SpecialRaceStageData>>();
		public Dictionary<StageType, int> randomRaceTries = new Dictionary<StageType, int>();

		public List<SpecialRaceStageData> Load(RaceType raceType)
		{
			List<SpecialRaceStageData> raceStages;
			// A missing race type gives an empty list; either way the caller gets a new list.
			return stages.TryGetValue(raceType, out raceStages) ? new List<SpecialRaceStageData>(raceStages) : new List<SpecialRaceStageData>();
		}

		public void Save(RaceType raceType, List<SpecialRaceStageData> raceStages)
		{
			// The copy keeps later edits to the caller's list from changing saved data without a
			// save event.
			stages[raceType] = new List<SpecialRaceStageData>(raceStages);
			DataInvalidatedEvent?.Invoke(this);
		}

		public int GetRandomRaceTries(StageType stageType)
		{
			int tries;
			// A stage type never counted gives 0.
			return randomRaceTries.TryGetValue(stageType, out tries) ? tries : 0;
		}

		public void AddOneRandomRaceTries(StageType stageType)
		{
			// Example: with no entry yet the first call stores 1, the next 2.
			randomRaceTries[stageType] = GetRandomRaceTries(stageType) + 1;
			DataInvalidatedEvent?.Invoke(this);
		}
	}
}
