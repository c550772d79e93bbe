using System;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// A shop offer at its gold or coins cost; container is the id of the container it sells.
	/// </summary>
	[Serializable]
	public class StoreItemMetaGrom : IDbItem
	{
		public StoreItemType itemType;
		public int container;
		public int goldCost;
		public int creditsCost;

		public int id { get; set; }
	}
}
