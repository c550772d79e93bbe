namespace SpecialRaces.RandomRaces
{
	using DB.Meta.NonStatic;

	/// <summary>
	/// Stage of the RandomRace.
	/// </summary>
	public class RandomRaceStageData : SpecialRaceStageData
	{
	}
}
