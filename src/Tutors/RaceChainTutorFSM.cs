/*
 * Leads the player from the world map into the first race: it calls SetNumberOfTries(1, 0) and
 * refreshes the map, then highlights the campaign button, the first race chain item, the first car
 * and the race button, starting FirstStageTutorFSM when the race preview opens.
 */
namespace Tutors
{
	using System.Collections;

	using Utils;

	public class RaceChainTutorFSM : BasicTutorsFSM
	{
		private static void SetFirstStageAsNew(ContextOwner owner)
		{
			SaveData.SaveDataProxy saveDataProxy = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>();
			SaveData.StageStatisticsSaveData statisticsSaveData = saveDataProxy.Get<SaveData.StageStatisticsSaveData>();
			statisticsSaveData.SetNumberOfTries(1, 0);
			owner.Get<UIMapContext>().UpdateMapContents();
		}

		public override void ProcessWorldMapOpened(ContextOwner owner)
		{
			base.ProcessWorldMapOpened(owner);
			SetFirstStageAsNew(owner);
			UIHighlightHelper.HighlightCampaignButton(owner);
		}

		public override void ProcessRaceChainOpened(ContextOwner owner)
		{
			TimeController.RunCoroutine(ProcessRaceChainOpenedCoroutine(owner));
		}

		/// <summary>
		/// Keeps the UI locked for one frame, then highlights the race button of context T.
		/// </summary>
		private IEnumerator HighlightRaceButtonLater<T>(ContextOwner owner) where T : BaseContext
		{
			UI.GameUI.Lock(owner);
			yield return null;
			UI.GameUI.Unlock(owner);
			UIHighlightHelper.HighlightRaceButton<T>(owner);
		}

		public override void ProcessRaceCarSelectionPanelOpened(ContextOwner owner)
		{
			UIHighlightHelper.HighlightRaceCarSelectionFirstItem(owner, false);
		}

		public override void ProcessRacePreviewPanelOpened(ContextOwner owner)
		{
			HighlightRaceButton(owner);
		}

		private void HighlightRaceButton(ContextOwner owner)
		{
			TimeController.RunCoroutine(HighlightRaceButtonLater<UIRacePreviewPanelContext>(owner));
			// FirstStageTutorFSM starts at once while the highlight still waits a frame.
			StartFSM<FirstStageTutorFSM>();
		}

		/// <summary>
		/// Same one-frame lock as HighlightRaceButtonLater, ending on the first race chain item.
		/// </summary>
		private IEnumerator ProcessRaceChainOpenedCoroutine(ContextOwner owner)
		{
			UI.GameUI.Lock(owner);
			yield return null;
			UI.GameUI.Unlock(owner);
			UIHighlightHelper.HighlightRaceChainFirstItem(owner, false);
		}
	}
}
