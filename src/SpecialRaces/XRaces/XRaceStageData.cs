namespace SpecialRaces.XRaces
{
	using DB.Meta.NonStatic;

	/// <summary>
	/// Stage of the XRace.
	/// </summary>
	public class XRaceStageData : SpecialRaceStageData
	{
	}
}
