using System;

namespace UI.Helpers.Wrappers
{
	/// <summary>
	/// A race stage as the race lists show and select it.
	/// </summary>
	public interface IRaceMetaWrapper
	{
		event Action RefreshEvent;

		int requiredRating { get; }
		float timeLeft { get; }
		int order { get; }

		bool IsNew();
		bool IsLocked();
		bool IsWon();
		void Select();
		void Cleanup();
	}
}
