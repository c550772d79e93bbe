using System;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// The chapter whose completion unlocks another; equal when the chapter ids match.
	/// </summary>
	[Serializable]
	public class RaceChainUnlockData
	{
		public int raceChainId;

		public override bool Equals(object obj)
		{
			return obj is RaceChainUnlockData other && other.raceChainId == raceChainId;
		}

		public override int GetHashCode()
		{
			return raceChainId;
		}
	}
}
