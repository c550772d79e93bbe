using System;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// A tutorial monologue: who speaks (name loc key) and what (message loc key), found by its key.
	/// </summary>
	[Serializable]
	public class MonologueMetaGrom : IDbItem
	{
		public string key;
		public string characterName;
		public string message;

		public int id { get; set; }
	}
}
