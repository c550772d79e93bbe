using DB.Meta;

/// <summary>
/// Used for saving next special race Estimate
/// </summary>
public class SpecialRaceEstimate
{
	/// <summary>
	/// Time in seconds until the next special race of raceType.
	/// </summary>
	public int timeInSeconds;
	public RaceType raceType;
}
