using System;

namespace GlobalEventSystem
{
	/// <summary>
	/// Drops the listeners of every global event, so a new start begins without the last one's.
	/// </summary>
	public static class EventListeners
	{
		internal static event Action ClearEvent;

		public static void Clear()
		{
			ClearEvent.Call();
		}
	}
}
