/*
 * Event without data, marking that a race started.
 */
namespace Utils.CustomEvents
{
	public struct RaceStartedEvent
	{
	}
}
