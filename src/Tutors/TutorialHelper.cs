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
	}
}
