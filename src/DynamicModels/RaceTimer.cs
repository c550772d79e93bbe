using Utils.CustomEvents;

namespace DynamicModels
{
	/// <summary>
	/// The race clock: time gained or lost in the race is announced as a GameTimeChangedEvent.
	/// </summary>
	public class RaceTimer : DynamicModel
	{
		public float timeLeftSec { get; private set; }

		public void AddTime(float amountSec)
		{
			timeLeftSec += amountSec;
			GlobalEventSystem.GlobalEventSystem<GameTimeChangedEvent>.Raise(new GameTimeChangedEvent { amountSec = amountSec });
		}
	}
}
