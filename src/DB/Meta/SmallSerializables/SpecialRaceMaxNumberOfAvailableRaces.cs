using System;
using System.Collections.Generic;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// How many special races are open at once for a level range (or chapter), and their stages.
	/// </summary>
	[Serializable]
	public class SpecialRaceMaxNumberOfAvailableRaces
	{
		public int minLevel;
		public int maxLevel;
		public int raceChainId;
		public int amount;
		public List<SpecialRaceStageInfo> stagesInfo = new List<SpecialRaceStageInfo>();
	}
}
