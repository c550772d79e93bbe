using DI;

namespace UI
{
	/// <summary>
	/// Locks the UI of a context owner while a scripted step runs; locks nest.
	/// </summary>
	public static class GameUI
	{
		public static bool isLocked { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner.lockCount > 0; } }

		public static void Lock(ContextOwner owner)
		{
			owner.lockCount++;
		}

		public static void Unlock(ContextOwner owner)
		{
			owner.lockCount--;
		}
	}
}
