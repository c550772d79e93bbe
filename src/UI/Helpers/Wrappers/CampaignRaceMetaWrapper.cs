using System;
using DB.Meta;

namespace UI.Helpers.Wrappers
{
	/// <summary>
	/// Adapts a campaign stage to the race list.
	/// </summary>
	public class CampaignRaceMetaWrapper : IRaceMetaWrapper
	{
		private readonly StageMetaGrom m_stage;

		/// <summary>
		/// A campaign stage has no timers, so nothing refreshes it.
		/// </summary>
		public event Action RefreshEvent { add { } remove { } }

		public int requiredRating => m_stage.requiredRating;
		public float timeLeft => 0f;
		public int order => m_stage.order;

		public CampaignRaceMetaWrapper(StageMetaGrom stage)
		{
			m_stage = stage;
		}

		public bool IsNew()
		{
			return StagesAvailability.IsNew(m_stage);
		}

		/// <summary>
		/// A stage opens once the stage before it in its chapter is won.
		/// </summary>
		public bool IsLocked()
		{
			var previous = DI.DependencyInjector.Resolve<DB.BaseModel>().GetById<StageMetaGrom>(StageMetaGrom.OrderAndRaceChainIdToStageId(m_stage.order - 1, m_stage.raceChainId));
			return previous != null && !StagesAvailability.IsCompleted(previous);
		}

		public bool IsWon()
		{
			return StagesAvailability.IsCompleted(m_stage);
		}

		/// <summary>
		/// Stores the stage in the race context; the car selection pushed in the chain's place
		/// reads it from there. A locked stage does nothing.
		/// </summary>
		public void Select()
		{
			if (IsLocked())
			{
				return;
			}
			RaceContextData.RememberCampaignRace(m_stage);
			var navHistory = DI.DependencyInjector.Resolve<NavigationHistoryManager>();
			navHistory.AddAndExecuteStackActionToCurrentState(owner => owner.SubstitutePush<UIRaceChainContext, UIRaceCarSelectionPanelContext>());
		}

		public void Cleanup()
		{
		}
	}
}
