/// <summary>
/// List of the RandomRace stages.
/// </summary>
public class UIRandomRaceChainContext : UISpecialRaceChainContext
{
	public UIRandomRaceChainContext()
	{
		raceType = DB.Meta.RaceType.RandomRace;
	}
}
