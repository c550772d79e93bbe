namespace UI
{
	/// <summary>
	/// Locks the UI while a scripted step runs; locks nest.
	/// </summary>
	public static class GameUI
	{
		static int s_locks;

		public static bool isLocked { get { return s_locks > 0; } }

		public static void Lock(ContextOwner owner)
		{
			s_locks++;
		}

		public static void Unlock(ContextOwner owner)
		{
			s_locks--;
		}
	}
}
