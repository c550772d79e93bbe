/*
 * Tutorial for the first race: leaving a race is refused until it is marked shown, a loss on stage
 * 1 restarts with a message, and a win marks it shown, moves through an empty scene to the garage
 * and starts the upgrades tutorial.
 */
namespace Tutors
{
	using System.Collections;
	using UI;
	using UnityEngine;
	using UnityEngine.SceneManagement;

	public class FirstStageTutorFSM : BasicTutorsFSM
	{
		public const string EmptyScene = "Empty";

		private const int STAGE_ID = 1;

		private FSMState m_state;

		public override void Start()
		{
			base.Start();
			m_state = FSMState.WAITING;
		}

		public override void ProcessRaceStarted(int stageId)
		{
			// Any other stage sets waiting, so ProcessEndRace ignores that race's result.
			m_state = stageId == STAGE_ID ? FSMState.STARTED : FSMState.WAITING;
		}

		public override bool CanExitRace(ContextOwner owner)
		{
			if (IsShown(TutorialKeys.FirstStage))
			{
				return true;
			}
			ShowCannotExitRaceMsgBox(owner);
			return false;
		}

		public override bool ProcessEndRace(ContextOwner owner, bool isWin)
		{
			// Returns false, leaving the race end unhandled, unless stage 1 was started and the
			// tutorial is not yet shown.
			if (m_state != FSMState.STARTED || IsShown(TutorialKeys.FirstStage))
			{
				return false;
			}
			if (!isWin)
			{
				m_state = FSMState.WAITING;
				RestartWithMsgBox(owner);
			}
			else
			{
				SetShown(TutorialKeys.FirstStage);
				TimeController.RunCoroutine(ToNextState());
			}
			return true;
		}

		private IEnumerator ToNextState()
		{
			// The single-mode load of the empty scene, done on the next frame, drops the race
			// scene before unused assets are freed.
			SceneManager.LoadScene(EmptyScene, LoadSceneMode.Single);
			yield return null;
			Resources.UnloadUnusedAssets();
			StartFSM<UpgradesTutorFSM>(); // start the next tutorial 
			yield return null;
			States.Change<GarageGUIState>();
		}

		private enum FSMState
		{
			WAITING,
			STARTED,
		}
	}
}
