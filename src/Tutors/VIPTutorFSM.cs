/*
 * Runs the VIP tutorial as a state machine driven by screen events. The race results screen
 * records whether the player finished with rank 1. The next world map visit uses that flag to
 * decide whether the tutorial may start, then clears it. Once it starts, a monologue highlights
 * the VIP button. Opening VIP info then locks the UI for 1.5 s before a second monologue. That
 * monologue's callback grants VIP time and score and marks the tutorial shown. Players who already
 * had a VIP account go straight to finishing.
 */
using DB.Meta;
using UI.Animation.TweenedComponents;
using UI.Helpers;
using UI.SmallComponents;
using UI.WorldMap;
using Utils.Timers;

namespace Tutors
{
	public class VIPTutorFSM : BasicTutorsFSM
	{
		const int TUTOR_CHAIN_ID = 0;
		const int TUTOR_STAGE_ORDER = 3;

		DB.BaseModel		m_model;
		VIPService			m_vipService;

		bool m_hasCompletedAnyRace;
		bool m_startedConditionsSatisfied;
		bool m_startedAsNewPlayer;

		public override void Start()
		{
			base.Start();

			m_hasCompletedAnyRace	= false;
			m_startedAsNewPlayer	= false;
			m_startedConditionsSatisfied = false;
			// Dependencies are resolved only when the tutorial can still run; Free sets them back
			// to null.
			if (Statistics.hadVIPAccount)
			{
				FinishTutor();
			}
			else
			{
				m_model = DI.DependencyInjector.Resolve<DB.BaseModel>();
				m_vipService = DI.DependencyInjector.Resolve<VIPService>();
			}
		}

		public override void Free()
		{
			m_model = null;
			m_vipService = null;
			base.Free();
		}

		/// <summary>
		/// Returns false once the tutorial is shown and true once it is started. Otherwise the
		/// stage at order 3 in chain 0 must be completed. m_startedAsNewPlayer is true when the
		/// order 4 stage is still new. Other players also need the rank-1 flag and a non-null,
		/// completed last race stage.
		/// </summary>
		bool CheckTutorStartConditions(bool hasCompletedAnyRace)
		{
			if (IsShown(TutorialKeys.VIP))
				return false;
			if (IsStarted(TutorialKeys.VIP))
				return true;

			//all stages must be completed
			int tutorStageId = StageMetaGrom.OrderAndRaceChainIdToStageId(TUTOR_STAGE_ORDER, TUTOR_CHAIN_ID);
			StageMetaGrom tutorStage = m_model.GetById<StageMetaGrom>(tutorStageId);
			if(!UI.Helpers.StagesAvailability.IsCompleted(tutorStage))
				return false;

			int nextStageId = StageMetaGrom.OrderAndRaceChainIdToStageId(TUTOR_STAGE_ORDER + 1, TUTOR_CHAIN_ID);
			StageMetaGrom nextStage = m_model.GetById<StageMetaGrom>(nextStageId);
			m_startedAsNewPlayer = UI.Helpers.StagesAvailability.IsNew(nextStage);

			//this can be new player or old player
			if (!m_startedAsNewPlayer)
			{
				//if old player and race results are not processed, process them when RaceResult opens; otherwise give up race processing
				if(!hasCompletedAnyRace)
					return false;

				//if old player and race results are processed, check whether race is completed; otherwise give up race processing
				if(RaceContextData.lastStage == null)
					return false;
				if(!UI.Helpers.StagesAvailability.IsCompleted(RaceContextData.lastStage))
					return false;
			}

			return true;
		}

		void PresentVIPLevelAndScore()
		{
			// New players get vipPresentHoursNewPlayer and others vipPresentHoursOldPlayer. The
			// hours are converted to seconds for the AddVIPLevel duration.
			float hours = m_startedAsNewPlayer ? tutorParams.vipPresentHoursNewPlayer : tutorParams.vipPresentHoursOldPlayer;
			long seconds = UTNotifications.TimeUtils.HoursToSeconds(hours);
			m_vipService.AddVIPLevel(1, false, seconds, true);
			m_vipService.vipScore += tutorParams.vipScoreBonus;
		}

		int GetMonologueId(string key)
		{
			// For example, key VIP_enter becomes VIP_enter_new for a new player and VIP_enter_old
			// otherwise.
			string userPostfix = m_startedAsNewPlayer ? "_new" : "_old";
			return MonologueId(key + userPostfix);
		}

		public override void ProcessRaceResultsOpened(ContextOwner owner)
		{
			m_hasCompletedAnyRace = DynamicModels.Data.RaceSummary.current.finishRank == 1;
		}

		public override void ProcessWorldMapOpened(ContextOwner owner)
		{
			m_startedConditionsSatisfied = CheckTutorStartConditions(m_hasCompletedAnyRace);
			// The flag is cleared after each check, so only a race result since the previous world
			// map visit can count.
			m_hasCompletedAnyRace = false;

			if (Statistics.hadVIPAccount)
			{
				FinishTutor();
				return;
			}

			if (m_startedConditionsSatisfied)
			{
				SetStarted(TutorialKeys.VIP);
				PushMonologue(owner, GetMonologueId("VIP_enter"), ()=>UIHighlightHelper.HighlightVIPButton(owner), tutorParams.vipScoreBonus);
			}
		}

		public override void ProcessVIPInfoOpened(ContextOwner owner)
		{
			if (m_startedConditionsSatisfied)
			{
				// Input stays locked during the 1.5 s delay and is unlocked just before the
				// monologue is pushed.
				UI.GameUI.Lock(owner);
				TimeController.RunCoroutine(CoroutineUtilities.CallAfterSeconds(1.5f, () =>
				                                                                {
					UI.GameUI.Unlock(owner);
					PushMonologue(owner, GetMonologueId("VIP_details"), ()=>
					              {
						PresentVIPLevelAndScore();
						FinishTutor();
					});
				}));
			}
		}

		/// <summary>
		/// Marks VIP as shown, so CheckTutorStartConditions returns false from then on, then starts
		/// BasicTutorsFSM.
		/// </summary>
		void FinishTutor()
		{
			SetShown(TutorialKeys.VIP);
			StartFSM<BasicTutorsFSM>();
		}
	}
}
