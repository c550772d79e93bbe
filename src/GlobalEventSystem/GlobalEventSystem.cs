using System;

namespace GlobalEventSystem
{
	/// <summary>
	/// Game-wide event of type T: anyone listens to EventHappened, anyone raises it.
	/// </summary>
	public static class GlobalEventSystem<T>
	{
		public static event Action<T> EventHappened;

		static GlobalEventSystem()
		{
			EventListeners.ClearEvent += () => EventHappened = null;
		}

		public static void Raise(T eventData)
		{
			EventHappened.Call(eventData);
		}
	}
}
