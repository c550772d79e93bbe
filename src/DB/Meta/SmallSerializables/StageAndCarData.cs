using System;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// A stage type raced with a given car; equal when both match.
	/// </summary>
	[Serializable]
	public class StageAndCarData
	{
		public StageType stageType;
		public int hardcodedCarId = -1;

		public override bool Equals(object obj)
		{
			return obj is StageAndCarData other && other.stageType == stageType && other.hardcodedCarId == hardcodedCarId;
		}

		public override int GetHashCode()
		{
			return (int)stageType * 1000 + hardcodedCarId;
		}
	}
}
