using System;
using DB.Meta.SmallSerializables;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// The reward for reaching the level equal to the id, and the experience that reaches it.
	/// </summary>
	[Serializable]
	public class PlayerLevelUpDropMetaGrom : IDbItem
	{
		public DropReward dropReward;
		public int experience;

		public int id { get; set; }
	}
}
