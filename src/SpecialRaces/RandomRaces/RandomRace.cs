namespace SpecialRaces.RandomRaces
{
	using DB.Meta;
	using DB.Meta.NonStatic;

	/// <summary>
	/// Special race of type RandomRace, whose stages depend on the chapter, with a static instance set in Awake.
	/// </summary>
	public class RandomRace : SpecialRaceDependenceByChapter
	{
		public static RandomRace instance { get; private set; }

		public RandomRace()
		{
			raceType = RaceType.RandomRace;
		}

		private void Awake()
		{
			instance = this.InitIntstance(instance);
		}

		private void OnDestroy()
		{
			instance = this.ReleaseIntstance(instance);
		}

		public static SpecialRaceStageData GetStageByID(string id)
		{
			return instance.m_stagesData.Find(target => target.id == id);
		}

		public static bool IsLastStage(SpecialRaceStageStateType state)
		{
			SpecialRaceStageData stage = GetLastStage();
			return stage != null ? stage.state == state : state == SpecialRaceStageStateType.Closed;
		}

		public static SpecialRaceStageData GetLastStage()
		{
			return RaceContextData.lastRaceType == instance.raceType ? GetStageByID(RaceContextData.lastStage.stringID) : null;
		}
	}
}
