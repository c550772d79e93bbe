using System;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// A stage (by id) a special race may use for a stage type.
	/// </summary>
	[Serializable]
	public class SpecialRaceStageInfo
	{
		public int id;
		public StageType type;
	}
}
