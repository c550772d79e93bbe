namespace SpecialRaces.MonoRaces
{
	using DB.Meta.NonStatic;

	/// <summary>
	/// Stage of the MonoRace.
	/// </summary>
	public class MonoRaceStageData : SpecialRaceStageData
	{
	}
}
