/*
 * Blinking hint button for fast controls. It stays enabled only in time-trial races of the
 * tutorial chain or of chain 0, and only until the player has clicked it once. Once enabled,
 * Update alternates a looping fade-in shown for 8 seconds with a fade-out hidden for 20 seconds.
 * Suspend and Resume hide the object and restart the timer. A click while shown notifies the
 * linked race window and stores the click, so later OnEnable calls disable the button.
 */
using DB.Meta;
using DG.Tweening;
using SaveData;
using UnityEngine;
using UnityEngine.UI;

namespace UI.SmallComponents {
	public class TutorFastControlsButton : MonoBehaviour {
		private const float SHOW_SECONDS = 8f;
		private const float HIDE_SECONDS = 20f;

		public Image image;
		public Button button;

		private bool    m_enabled;
		private bool    m_hidden;
		private bool    m_suspended;
		private float   m_timer;
		private SaveDataProxy m_saveDataProxy;
		
		private UIRaceWindowContext m_raceWindow;

		public void Link(UIRaceWindowContext owner) {
			m_raceWindow = owner;
		}

		public void Suspend() {
			m_suspended = true;
			gameObject.SetActive(false);
		}

		public void Resume() {
			m_suspended = false;
			if (m_enabled) {
				// A zero timer makes the next Update flip the current shown or hidden state at
				// once.
				m_timer = 0f;
				gameObject.SetActive(true);
			}
		}

		public void OnClick() {
			if (!m_hidden) {
				m_raceWindow.OnFastControlsButton();
				var shownTutorialsSaveData = m_saveDataProxy.Get<ShownTutorialsSaveData>();
				shownTutorialsSaveData.SetFastControlsButtonHasClicked();
			}
		}

		private void Awake() {
			m_saveDataProxy = DI.DependencyInjector.Resolve<SaveDataProxy>();
			// Starting hidden with a zero timer makes the first enabled Update begin the fade-in
			// immediately.
			m_timer  = 0f;
			m_hidden = true;
			button.interactable = false;
			image.SetAlpha(0f);
		}

		private void OnDestroy() {
			// Tweens on the image are only started while enabled.
			if (m_enabled) {
				DOTween.Kill(image, false);
			}
			m_raceWindow = null;
		}

		public void SetDisabled() {
			m_enabled = false;
			DOTween.Kill(image, false);
			this.gameObject.SetActive(false);
		}

		private void OnEnable() {
			if (RaceContextData.lastStage == null || RaceContextData.lastRaceType != RaceType.TimeTrial) {
				SetDisabled();
				return;
			}
			
			int tutorialRaceChainId = DB.Globals.GlobalParams.instance.tutorialParams.tutorialRaceChainId;
			var raceChainId = RaceContextData.lastStage.raceChainId;

			// A chain id of 0 is accepted alongside the tutorial chain.
			if (raceChainId != 0 && raceChainId != tutorialRaceChainId) {
				SetDisabled();
				return;
			}

			var shownTutorialsSaveData = m_saveDataProxy.Get<ShownTutorialsSaveData>();
			if (shownTutorialsSaveData.fastControlsButtonHasClicked) {
				SetDisabled();
				return;
			}

			m_enabled = true;
		}

		private void Update() {
			if (m_suspended || !m_enabled) {
				return;
			}

			m_timer -= Time.deltaTime;
			if (m_timer < 0f) {
				if (m_hidden) {
					m_timer = SHOW_SECONDS;
					image.SetAlpha(0f);
					image.DOFade(1f, 1f).SetEase(DG.Tweening.Ease.InOutSine).SetLoops(-1, DG.Tweening.LoopType.Yoyo);
				} else {
					m_timer = HIDE_SECONDS;
					DOTween.Kill(image, false);
					image.DOFade(0f, 0.5f);
				}
				// Uses the state before the flip, so the button is clickable only during the shown
				// phase.
				button.interactable = m_hidden;
				m_hidden = !m_hidden;
			}
		}
	}
}
