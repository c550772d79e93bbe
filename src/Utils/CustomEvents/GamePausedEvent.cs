/*
 * Event telling whether the game was paused or resumed.
 */
namespace Utils.CustomEvents
{
	public struct GamePausedEvent
	{
		public bool isPaused;
	}
}
