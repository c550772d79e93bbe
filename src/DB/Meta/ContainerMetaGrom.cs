using System;
using System.Collections.Generic;
using DB.Enums;
using DB.Meta.SmallSerializables;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// A loot container: each cell generator gives one item per opening; items lists what it may hold.
	/// </summary>
	[Serializable]
	public class ContainerMetaGrom : IDbItem
	{
		public string stringId;
		public ContainerType type;
		public List<ContainerCellGenerator> cellGenerators = new List<ContainerCellGenerator>();
		public List<ItemChance> items = new List<ItemChance>();

		public int id { get; set; }
	}
}
