using System;
using System.Collections.Generic;
using DB.Meta.SmallSerializables;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// A chapter: its boss and the chapters whose completion unlocks it.
	/// </summary>
	[Serializable]
	public class RaceChainMetaGrom : IDbItem
	{
		public int bossId;
		public List<RaceChainUnlockData> unlockedBy = new List<RaceChainUnlockData>();

		public int id { get; set; }
	}
}
