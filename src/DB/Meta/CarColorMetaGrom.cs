/*
 * Database item with a car color and its coin cost.
 */
using System;
using GromDatabase;

namespace DB.Meta
{
	[Serializable]
	public class CarColorMetaGrom : IDbItem
	{
		public XmlColor color;
		public int coinsCost;

		public int id { get; set; }
	}
}
