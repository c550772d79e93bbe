using System;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// One item of a container cell, rolled with the given weight; an item without a name rolls empty.
	/// </summary>
	[Serializable]
	public class GenItem
	{
		public string name;
		public int count = 1;
		public int weight = 1;

		public bool IsEmptyItem()
		{
			return string.IsNullOrEmpty(name);
		}
	}
}
