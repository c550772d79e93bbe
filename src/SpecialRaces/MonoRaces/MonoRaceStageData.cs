namespace SpecialRaces.MonoRaces
{
	using DB.Meta;
	using DB.Meta.NonStatic;

	/// <summary>
	/// Stage of the MonoRace.
	/// </summary>
	public class MonoRaceStageData : SpecialRaceStageData
	{
		public MonoRaceStageData()
		{
			raceType = RaceType.MonoRace;
		}
	}
}
