using System;
using DB.Meta.NonStatic;
using SpecialRaces;

namespace UI.Helpers
{
	public static class RaceExitHelper
	{
		/// <summary>
		/// Runs the action unless the last race was a special stage with no attempts left, which
		/// is told in a modal instead.
		/// </summary>
		public static void CheckRaceAttemptsAndExecute(ContextOwner owner, Action action)
		{
			SpecialRaceStageData stage = SpecialRace.GetLastSpecialStage();
			if (stage != null && stage.attemptsExpired)
			{
				UIModalWindowContext.Show(owner, "#special_race_no_attempts_title", "#special_race_no_attempts_message", "#ui_ok");
				return;
			}
			action();
		}
	}
}
