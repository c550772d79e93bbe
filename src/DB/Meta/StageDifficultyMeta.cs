using System;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// A difficulty grade shown with a stage: its localised name and colour.
	/// </summary>
	[Serializable]
	public class StageDifficultyMeta : IDbItem
	{
		public string nameLocKey;
		public XmlColor color;

		public int id { get; set; }

		public string GetLocDifficulty()
		{
			return LocDB.Get(nameLocKey);
		}
	}
}
