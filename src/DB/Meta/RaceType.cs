/*
 * The race modes a race can have.
 */
namespace DB.Meta
{
	public enum RaceType
	{
		SinglePlayer,
		Duel,
		Grid,
		TimeTrial,
		XRace,
		MonoRace,
		RandomRace
	}
}
