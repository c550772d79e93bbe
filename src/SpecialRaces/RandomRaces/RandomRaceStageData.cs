namespace SpecialRaces.RandomRaces
{
	using DB.Meta;
	using DB.Meta.NonStatic;

	/// <summary>
	/// Stage of the RandomRace.
	/// </summary>
	public class RandomRaceStageData : SpecialRaceStageData
	{
		public RandomRaceStageData()
		{
			raceType = RaceType.RandomRace;
		}
	}
}
