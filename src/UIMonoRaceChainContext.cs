/// <summary>
/// List of the MonoRace stages.
/// </summary>
public class UIMonoRaceChainContext : UISpecialRaceChainContext
{
	public UIMonoRaceChainContext()
	{
		raceType = DB.Meta.RaceType.MonoRace;
	}
}
