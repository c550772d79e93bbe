/*
 * Entry points to the tutorial machine; a tutorial counts as done when skipping is on globally or
 * when its key is marked shown.
 */
namespace Tutors
{
	using DB.Globals;

	public static class TutorialHelper
	{
		public static BasicTutorsFSM GetFSM()
		{
			return BasicTutorsFSM.s_current;
		}

		public static bool IsSkipTutorialsOrKeyCompleted(TutorialKeys key)
		{
			return GlobalParams.instance.tutorialParams.skipTutorials || BasicTutorsFSM.IsShown(key);
		}

		/// <summary>
		/// Makes current the first tutorial not yet shown.
		/// </summary>
		public static void StartFirstFSM()
		{
			// Checks FirstStage, Upgrades, Inventory, then VIP. When all are done, the do-nothing
			// base becomes current, so GetFSM still returns an instance.
			if (!IsSkipTutorialsOrKeyCompleted(TutorialKeys.FirstStage))
				BasicTutorsFSM.StartFSM<RaceChainTutorFSM>();
			else if (!IsSkipTutorialsOrKeyCompleted(TutorialKeys.Upgrades))
				BasicTutorsFSM.StartFSM<UpgradesTutorFSM>();
			else if (!IsSkipTutorialsOrKeyCompleted(TutorialKeys.Inventory))
				BasicTutorsFSM.StartFSM<InventoryTutorFSM>();
			else if (!IsSkipTutorialsOrKeyCompleted(TutorialKeys.VIP))
				BasicTutorsFSM.StartFSM<VIPTutorFSM>();
			else
				BasicTutorsFSM.StartFSM<BasicTutorsFSM>();
		}
	}
}
