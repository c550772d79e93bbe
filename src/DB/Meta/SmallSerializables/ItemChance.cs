using System;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// An item that drops wins times out of attempts.
	/// </summary>
	[Serializable]
	public class ItemChance
	{
		public string itemStringId;
		public int count = 1;
		public int wins = 1;
		public int attempts = 1;
	}
}
