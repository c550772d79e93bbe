using System;
using System.Collections.Generic;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// One cell of a container: gives one of its items per opening, by weight.
	/// </summary>
	[Serializable]
	public class ContainerCellGenerator
	{
		public List<GenItem> items = new List<GenItem>();

		/// <summary>
		/// The chance of the item at index in percent.
		/// </summary>
		public float CalcChance(int index)
		{
			int total = 0;
			foreach (GenItem item in items)
				total += item.weight;
			return total > 0 ? items[index].weight * 100f / total : 0f;
		}
	}
}
