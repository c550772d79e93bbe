/*
 * Serializable groups of tuning values, read through the static instance once it is assigned.
 */
using System;
using System.Collections.Generic;
using DB.Meta;

namespace DB.Globals
{
	/// <summary>
	/// Game-wide tuning values, loaded from the database file.
	/// </summary>
	[Serializable]
	public class GlobalParams
	{
		/// <summary>
		/// Null until something assigns it.
		/// </summary>
		public static GlobalParams instance;

		public GeneralParams general;
		public FinishScores finishScores;
		public SpecialRacesParams specialRacesParams;
		public TutorialParams tutorialParams;
		public AdsParams ads;
		public ChallengeRatingRange rating;

		[Serializable]
		public class GeneralParams
		{
			public int ownedCarDrawingCompensation;
			public int coinsToGoldFactor;
			public float carSellCostPercent;
			public float racePointHorzDistNear;
			public float racePointHorzDistFar;
			public List<int> carPartGoldPrices;
		}

		[Serializable]
		public class FinishScores
		{
			/// <summary>
			/// Race time thresholds for the bronze, silver and gold finish.
			/// </summary>
			public int bronzeRaceTime;
			public int silverRaceTime;
			public int goldRaceTime;
		}

		[Serializable]
		public class SpecialRacesParams
		{
			/// <summary>
			/// Bounds and step of the random race farming ratio.
			/// </summary>
			public float randomRaceFarmingRatioMin;
			public float randomRaceFarmingRatioMax;
			public float randomRaceFarmingRatioIncreaseStep;
		}

		[Serializable]
		public class TutorialParams
		{
			public int tutorialRaceChainId;
			public int tutorialBuyCarId;
			public bool skipTutorials;
			/// <summary>
			/// VIP present length in hours, set apart for new and for old players.
			/// </summary>
			public float vipPresentHoursNewPlayer;
			public float vipPresentHoursOldPlayer;
			public int vipScoreBonus;
		}

		[Serializable]
		public class AdsParams
		{
			/// <summary>
			/// Delivery skip time in seconds.
			/// </summary>
			public int deliverySkipTimeSec;
		}
	}
}
