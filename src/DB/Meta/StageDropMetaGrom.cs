using System;
using DB.Meta.SmallSerializables;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// The reward of the stage with the same id.
	/// </summary>
	[Serializable]
	public class StageDropMetaGrom : IDbItem
	{
		public DropReward reward;

		public int id { get; set; }
	}
}
