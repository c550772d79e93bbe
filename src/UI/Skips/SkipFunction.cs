using UnityEngine;

namespace UI.Skips
{
	public static class SkipFunction
	{
		/// <summary>
		/// One gold for every started minute left; nothing left costs nothing.
		/// </summary>
		public static int CalculateSkipCost(float secondsLeft)
		{
			return Mathf.CeilToInt(secondsLeft / 60f);
		}
	}
}
