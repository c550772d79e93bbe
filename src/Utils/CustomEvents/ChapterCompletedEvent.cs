/*
 * Event without data, marking that a chapter was completed.
 */
namespace Utils.CustomEvents
{
	public struct ChapterCompletedEvent
	{
	}
}
