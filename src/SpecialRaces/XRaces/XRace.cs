/*
 * Special race of type XRace, kept as a static instance between Awake and OnDestroy; the static
 * lookups search that instance's stages.
 */
namespace SpecialRaces.XRaces
{
    using DB.Meta;
	using DB.Meta.NonStatic;

	public class XRace : SpecialRace
	{
		public static XRace instance { get; private set; }

		public const int xRaceMaxAttempts = SpecialRaceStageData.maxAttempts;

		public XRace()
		{
			raceType = RaceType.XRace;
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

		/// <summary>
		/// When the last race was not an XRace or its stage is not found, only Closed counts as a
		/// match.
		/// </summary>
		public static bool IsLastStage(SpecialRaceStageStateType state)
		{
			SpecialRaceStageData stage = GetLastStage();
			if (stage != null)
			{
				return stage.state == state;
			}
			return state == SpecialRaceStageStateType.Closed;
		}

		public static SpecialRaceStageData GetLastStage()
		{
			return RaceContextData.lastRaceType == instance.raceType ? GetStageByID(RaceContextData.lastStage.stringID) : null;
		}
	}
}
