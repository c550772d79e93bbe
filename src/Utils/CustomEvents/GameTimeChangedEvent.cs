namespace Utils.CustomEvents
{
	/// <summary>
	/// Race time given (positive) or taken (negative), in seconds.
	/// </summary>
	public struct GameTimeChangedEvent
	{
		public float amountSec;
	}
}
