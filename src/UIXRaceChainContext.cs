/// <summary>
/// List of the XRace stages.
/// </summary>
public class UIXRaceChainContext : UISpecialRaceChainContext
{
	public UIXRaceChainContext()
	{
		raceType = DB.Meta.RaceType.XRace;
	}
}
