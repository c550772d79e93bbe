/*
 * Preview panel base for special races. Link stores the stage data, derives the stage type and
 * meta, sets rating and difficulty, then refreshes all info plus the car icon. A race starts only
 * when the stage is available: it remembers the special race, loads it and clears the panel's
 * references.
 */
using DB.Meta.NonStatic;
using UI.SmallComponents;

public class UISpecialRacePreviewPanelContextBase : UIRacePreviewPanelContextBase
{
	[UnityEngine.Header("Car")]
	public CarHardcodedImage			carIcon;

	protected SpecialRaceStageData		m_stageData;

	public override BackButtonDisplayMode backButtonDisplayMode { get { return BackButtonDisplayMode.Show; } }

	public override void OnActivate()
	{
		base.OnActivate();
		DI.DependencyInjector.MakeDependenciesInjected(this);
	}

	public virtual void Link(SpecialRaceStageData stageData)
	{
		m_stageData = stageData;
		m_stageType = m_stageData.stageType;
		m_stageMeta = m_stageData.GetStageMeta();
		bool isChallengeRating;
		DB.Meta.StageDifficultyMeta stageDifficulty = RatingUtility.GetSpecialStageDifficulty(stageData, out isChallengeRating);
		// With a challenge rating, both values are the required rating, for example 300/300, so
		// the difference is 0; otherwise the related car's rating is used.
		int carRating = isChallengeRating ? m_stageData.requiredRating : m_stageData.GetRelatedCarRating();
		SetupRaceRatingAndDifficulty(stageDifficulty, carRating, m_stageData.requiredRating);
		UpdateAll();
	}

	protected override void OnStartRace()
	{
		// When the stage is not available, the button press does nothing.
		if (m_stageData.availableForRace)
		{
			RaceContextData.RememberSpecialRace(m_stageData);
			States.State<LoadRaceState>().LoadRace();
			Clear();
		}
	}

	protected override void UpdateAll()
	{
		base.UpdateAll();
		UpdateCar();
	}

	protected virtual void UpdateCar()
	{
		if (carIcon != null)
		{
			carIcon.Set(m_stageMeta.GetPlayerCarID());
		}
	}
}
