/*
 * A database item that carries nothing but its id.
 */
using System;
using GromDatabase;

namespace DB.Meta
{
	[Serializable]
	public class WheelRimMeta : IDbItem
	{
		public int id { get; set; }
	}
}
