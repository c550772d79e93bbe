namespace SpecialRaces.XRaces
{
	using DB.Meta;
	using DB.Meta.NonStatic;

	/// <summary>
	/// Stage of the XRace.
	/// </summary>
	public class XRaceStageData : SpecialRaceStageData
	{
		public XRaceStageData()
		{
			raceType = RaceType.XRace;
		}
	}
}
