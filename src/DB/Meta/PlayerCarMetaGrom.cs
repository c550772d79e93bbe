using System;
using System.Collections.Generic;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// A car; stageId names the boss stage that rewards it, drawingsCount the drawings that build it.
	/// </summary>
	[Serializable]
	public class PlayerCarMetaGrom : IDbItem
	{
		public string name;
		public CarClass carClass;
		public int level;
		public bool isVisible;
		public int stageId;
		public int drawingsCount;
		public List<int> carPartsRequiredCounts;
		public int creditsCost;
		public int goldCost;
		public int defaultColorId;
		public float rating;
		public int maxSpeed;
		public float acceleration;

		public int id { get; set; }
	}
}
