/*
 * Base for race preview panels. Subclasses set the stage data and call UpdateAll, which refreshes
 * the stage type captions, the fuel button wired to OnStartRace, the reward panel and the target
 * panel. Rewards are fetched with a true result argument and count as a first race unless it is a
 * Grid race whose stage already has successful tries. SetupRaceRatingAndDifficulty shows car
 * versus stage rating and difficulty. When the stage rating exceeds the car rating by at least the
 * configured difference, it also shows a low-rating help window once per car and stage.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.UI.SmallComponents;
using DB.Meta;
using DynamicModels;
using DynamicModels.Data;
using DynamicModels.Factories;
using DynamicModels.Problemers;
using DynamicModels.Problems;
using GameCore;
using SaveData;
using TMPro;
using UI.Helpers;
using UI.SmallComponents;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base context for race preview panel.
/// </summary>
public class UIRacePreviewPanelContextBase : BaseContext
{
	[Header("Stage Info")]
	public StageTypeDetails				stageTypeCaption;
	public StageTypeDetails				stageTypeDescription;
	[Header("Rewards")]
	public DropRewardPanel				rewardPanel;
	[Header("Target")]
	public RaceTargetPreviewPanel		raceTargetPreviewPanel;
	[Header("Rating")]
	public TMPro.TextMeshProUGUI		rating;
	public UnifiedDifficultyImage		difficultyStar;
	public TextMeshProUGUI				difficultyName;

	protected DB.BaseModel					m_model;
	protected DB.Meta.StageType				m_stageType;
	protected DB.Meta.SmallSerializables.DropReward	m_reward;
	protected DB.Meta.StageMetaGrom			m_stageMeta;
	protected StageFuelButton				m_stageFuelButton;
	SaveDataProxy							m_saveData;

	public override BackButtonDisplayMode backButtonDisplayMode { get { return BackButtonDisplayMode.Show; } }
	public override bool shouldPauseMainRender { get { return true; } }

	[HideInInspector]
	public DB.Meta.RaceType raceType { get; protected set; }

	/// <summary>
	/// The fuel button may be missing; an error is logged, and UpdateStageInfo skips it when null.
	/// </summary>
	void Awake()
	{
		m_stageFuelButton = GetComponentInChildren<StageFuelButton>();
		if (m_stageFuelButton == null)
		{
			Trace.LogError("stageFuelButton is null", gameObject);
		}

		m_saveData = DI.DependencyInjector.Resolve<SaveDataProxy>();
	}

	public override void OnActivate()
	{
		base.OnActivate();
		DI.DependencyInjector.MakeDependenciesInjected(this);
		owner.Get<UITopGarageRowContext>().gameObject.SetActive(true);
	}

	/// <summary>
	/// Only stage, reward and model references are dropped; m_stageType and raceType keep their
	/// values.
	/// </summary>
	public virtual void Clear()
	{
		m_model = null;
		m_reward = null;
		m_stageMeta = null;
	}

	#region public
	//button handlers

	public void OnBoosters()
	{
		// The booster panel is pushed and linked to the stage this preview currently holds.
		UIBoostersPreChoicePanelContext panel = owner.Push<UIBoostersPreChoicePanelContext>();
		panel.LinkToStage(m_stageMeta);
	}

	/// <summary>
	/// Stages whose low-rating help was already shown, grouped per car. The list is static, so
	/// every panel shares it and it survives panel deactivation.
	/// </summary>
	static readonly List<CarAndStages> s_lowRatingCarAndStages	= new List<CarAndStages>();

	class CarAndStages
	{
		public int					carId;
		readonly List<int>			stageIds				= new List<int>();

		/// <summary>
		/// Returns true only the first time a stage id is added; adding 12 twice gives true, then
		/// false.
		/// </summary>
		public bool TryAddStage(int stageId)
		{
			if (!stageIds.Contains(stageId))
			{
				stageIds.Add(stageId);
				return true;
			}

			return false;
		}
	}
	#endregion
	#region protected

	protected virtual void OnStartRace()
	{
	}

	/// <summary>
	/// Order of refresh: stage info, then rewards (which recompute m_reward), then target.
	/// </summary>
	protected virtual void UpdateAll()
	{
		UpdateStageInfo();
		UpdateRewardInfo();
		UpdateTargetInfo();
	}

	protected virtual void UpdateStageInfo()
	{
		if (stageTypeCaption != null)
		{
			stageTypeCaption.SetByStageType(m_stageType);
		}

		if (stageTypeDescription != null)
		{
			stageTypeDescription.SetByStageType(m_stageType);
		}

		if (m_stageFuelButton != null)
		{
			m_stageFuelButton.Set(raceType, OnStartRace, owner);
		}
	}

	protected virtual void UpdateTargetInfo()
	{
		if (raceTargetPreviewPanel != null)
		{
			int carId = m_saveData.Get<CarSelectionSaveData>().lastCarSelectedId;
			raceTargetPreviewPanel.Link(m_stageMeta, 1, carId, raceType);
		}
	}

	protected virtual void UpdateRewardInfo()
	{
		UpdateRewardValues();
		if (rewardPanel != null)
		{
			rewardPanel.Link(owner, m_reward);
		}
	}

	protected virtual void UpdateRewardValues()
	{
		// Non-Grid races always count as a first race here.
		bool firstRace = true;
		if(raceType == DB.Meta.RaceType.Grid)
		{
			SaveData.SaveDataProxy saveData	= DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>();
			SaveData.StageStatisticsSaveData statisticsData = saveData.Get<SaveData.StageStatisticsSaveData>();
			// For example, 0 successful tries gives firstRace true, and 2 gives false.
			firstRace	= statisticsData.GetNumberOfSuccessfullTries(m_stageMeta.id) == 0;
		}

		m_reward = RewardManager.GetRewardByResult(true, raceType, firstRace);
		// A special VIP reward that cannot be granted next is removed before the reward reaches
		// the panel.
		if (m_reward.specialRaceVIPReward != null)
		{
			if (!m_reward.specialRaceVIPReward.IsCanBeGrantedNext())
				m_reward.specialRaceVIPReward = null;
		}
	}

	protected void SetupRaceRatingAndDifficulty(DB.Meta.StageDifficultyMeta stageDifficulty, int carRating, int stageRating)
	{
		// Rating-ignored race types hide the star and return before the rating text is touched.
		if (RatingUtility.IsRatingIgnoredForRaceType(raceType))
		{
			difficultyStar.gameObject.SetActive(false);
			return;
		}

		UIUtils.SetText(rating, string.Format("{0}/{1}", carRating, stageRating), false);
		difficultyStar.gameObject.SetActive(true);
		difficultyStar.SetImageByDifficulty(stageDifficulty);
		difficultyName.text = stageDifficulty.GetLocDifficulty();
		difficultyName.color = stageDifficulty.color;

		DB.Meta.ChallengeRatingRange ratingRange = DB.Globals.GlobalParams.instance.rating;
		// For example, stage 120 and car 100 give a difference of 20; with minHelpStageDifference
		// 25 it returns here, with 20 it goes on.
		if (stageRating - carRating < ratingRange.minHelpStageDifference)
		{
			return;
		}

		int carId = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId;
		// Finds this car's record or creates it, so each car tracks its own stages.
		CarAndStages carAndStages = s_lowRatingCarAndStages.Find((target) => target.carId == carId);

		if (carAndStages == null)
		{
			carAndStages = new CarAndStages()
			{
				carId = carId
			};
			s_lowRatingCarAndStages.Add(carAndStages);
		}

		// The help window opens only the first time this car sees this stage.
		if (carAndStages.TryAddStage(m_stageMeta.id))
		{
			UIModalWindowContext helpWindow = UIModalWindowContext.Show(owner, "#help_rating_low_title", "#help_rating_low_message", "#ui_ok");
			helpWindow.HideCrossCloseButton();
		}
	}
	#endregion

	/// <summary>
	/// Shows the general rating help unless rating is ignored for this race type.
	/// </summary>
	public void OnHelpRating()
	{
		if (RatingUtility.IsRatingIgnoredForRaceType(raceType))
		{
			return;
		}

		UIModalWindowContext helpWindow = UIModalWindowContext.Show(owner, "#help_rating_title", "#help_rating_message", "#ui_ok");
		helpWindow.HideCrossCloseButton();
	}
}
