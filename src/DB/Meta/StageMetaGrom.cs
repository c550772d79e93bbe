using System;
using System.Collections.Generic;
using DB.Enums;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// A stage of a race chain; its id is made of the chain id and the order within the chain.
	/// </summary>
	[Serializable]
	public class StageMetaGrom : IDbItem
	{
		public string name;
		public int order;
		public int raceChainId;
		public StageType stageType;
		public List<int> rivalCarIds = new List<int>();
		public CarClassAcceptance carClassAcceptance;
		public List<CarClass> acceptedCarClasses = new List<CarClass>();
		public int hardcodedCarId;
		public int specificCarId;
		public int requiredRating;
		/// <summary>
		/// Set on the copy a special race stage makes, to that stage's id.
		/// </summary>
		public string stringID;

		public int id { get; set; }

		public static int OrderAndRaceChainIdToStageId(int order, int raceChainId)
		{
			return raceChainId * 100 + order;
		}

		public StageMetaGrom Clone()
		{
			return (StageMetaGrom)MemberwiseClone();
		}

		public int GetRivalsCount()
		{
			return rivalCarIds.Count;
		}

		public int GetPlayerCarID()
		{
			return carClassAcceptance == CarClassAcceptance.SpecificCar ? specificCarId : hardcodedCarId;
		}
	}
}
