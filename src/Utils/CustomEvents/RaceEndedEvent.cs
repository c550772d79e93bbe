/*
 * Event without data, marking that a race ended.
 */
namespace Utils.CustomEvents
{
	public struct RaceEndedEvent
	{
	}
}
