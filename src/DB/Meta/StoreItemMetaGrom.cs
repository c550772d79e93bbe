using System;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// A shop offer; container is the id of the container it sells.
	/// </summary>
	[Serializable]
	public class StoreItemMetaGrom : IDbItem
	{
		public StoreItemType itemType;
		public int container;

		public int id { get; set; }
	}
}
