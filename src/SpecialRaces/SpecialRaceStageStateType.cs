/*
 * Enumerates stage states None, Added, Opened, Completed, Closed and Removed.
 */
namespace SpecialRaces
{
    public enum SpecialRaceStageStateType
    {
        None,
        Added,
        Opened,
        Completed,
        Closed,
        Removed
    }
}
