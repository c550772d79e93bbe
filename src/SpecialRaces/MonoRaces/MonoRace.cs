/*
 * Looks up MonoRace stages through the static instance; the last race's stage is found by the race
 * context's string id only when that race was a MonoRace.
 */
namespace SpecialRaces.MonoRaces
{
	using DB.Meta;
	using DB.Meta.NonStatic;

	/// <summary>
	/// Special race of type MonoRace, raced in a given car, with a static instance set in Awake.
	/// </summary>
	public class MonoRace : SpecialRace
	{
		public static MonoRace instance { get; private set; }

		public MonoRace()
		{
			raceType = RaceType.MonoRace;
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
			// With no such stage only Closed matches: after a grid race, IsLastStage(Closed) is
			// true and IsLastStage of any other state is false.
			return stage != null ? stage.state == state : state == SpecialRaceStageStateType.Closed;
		}

		public static SpecialRaceStageData GetLastStage()
		{
			return RaceContextData.lastRaceType == instance.raceType ? GetStageByID(RaceContextData.lastStage.stringID) : null;
		}
	}
}
