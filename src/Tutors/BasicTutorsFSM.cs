/*
 * Base of the tutorial state machines, with one current at a time. Screens and the race call its
 * Process hooks, which subclasses override; this base does nothing, lets every race be exited and
 * returns false from ProcessEndRace. StartFSM frees the old instance before starting the new one.
 * Static helpers keep the shown and started flags in ShownTutorialsSaveData, show monologues and
 * wait for them to close, defer actions by a frame, and top up money or gold.
 */
namespace Tutors
{
	using System;
	using System.Collections;
	using DB.Globals;
	using SaveData;

	/// <summary>
	/// The current tutorial; the screens and the race report to it. This base shows nothing.
	/// </summary>
	public class BasicTutorsFSM
	{
		/// <summary>
		/// TutorialHelper.GetFSM returns this, and callers such as UIInventoryContext call hooks on
		/// it without a null check, so StartFSM has to run before those screens open.
		/// </summary>
		internal static BasicTutorsFSM s_current;

		protected static GlobalParams.TutorialParams tutorParams { get { return GlobalParams.instance.tutorialParams; } }

		protected static int tutorialBuyCarId { get { return tutorParams.tutorialBuyCarId; } }

		/// <summary>
		/// Free runs on the old instance while it is still current. Start runs only after s_current
		/// is set, so any hook fired from Start reaches the new instance.
		/// </summary>
		public static void StartFSM<T>() where T : BasicTutorsFSM, new()
		{
			if (s_current != null)
			{
				s_current.Free();
			}
			s_current = new T();
			s_current.Start();
		}

		public virtual void Start()
		{
		}

		public virtual void Free()
		{
		}

		public virtual void ProcessOpen(BaseContext context)
		{
		}

		public virtual void ProcessClose(BaseContext context)
		{
		}

		public virtual void ProcessRaceRestart(ContextOwner owner)
		{
		}

		public virtual void ProcessWorldMapOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessRaceChainOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessRaceCarSelectionPanelOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessRacePreviewPanelOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessRaceStarted(int stageId)
		{
		}

		public virtual bool CanExitRace(ContextOwner owner)
		{
			return true;
		}

		public virtual bool ProcessEndRace(ContextOwner owner, bool isWin)
		{
			return false;
		}

		public virtual void ProcessRaceResultsOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessGarageCarViewOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessUpgradeTypeListPanelOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessUpgradeSkipModalOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessInventoryOpened(ContextOwner owner)
		{
		}

		public virtual void ProcessVIPInfoOpened(ContextOwner owner)
		{
		}

		/// <summary>
		/// Resolved from the injector on every access rather than cached, so it reads whatever
		/// SaveDataProxy holds at that moment.
		/// </summary>
		static ShownTutorialsSaveData shownTutorials
		{
			get { return DI.DependencyInjector.Resolve<SaveDataProxy>().Get<ShownTutorialsSaveData>(); }
		}

		public static bool IsShown(TutorialKeys key)
		{
			return shownTutorials.IsShown(key);
		}

		protected static void SetShown(TutorialKeys key)
		{
			shownTutorials.SetShown(key);
		}

		protected static bool IsStarted(TutorialKeys key)
		{
			return shownTutorials.IsStarted(key);
		}

		protected static void SetStarted(TutorialKeys key)
		{
			shownTutorials.SetStarted(key);
		}

		protected static int MonologueId(string key)
		{
			return DI.DependencyInjector.Resolve<DB.BaseModel>().Get<DB.Meta.MonologueMetaGrom>(m => m.key == key).id;
		}

		/// <summary>
		/// Shows the monologue (its message formatted with args) and runs onClosed once it is closed.
		/// </summary>
		protected static void PushMonologue(ContextOwner owner, int monologueId, Action onClosed, params object[] args)
		{
			var meta = DI.DependencyInjector.Resolve<DB.BaseModel>().GetById<DB.Meta.MonologueMetaGrom>(monologueId);
			// The localized message is used as a string.Format pattern, so args fill its
			// placeholders such as {0}.
			owner.Push<UIMonologuePanelContext>().SetData(monologueId, null, meta.characterName, string.Format(LocDB.Get(meta.message), args));
			TimeController.RunCoroutine(CallWhenMonologueClosed(owner, onClosed));
		}

		/// <summary>
		/// Checks once per frame; if the panel is not active at the first check, onClosed runs
		/// without waiting a frame.
		/// </summary>
		static IEnumerator CallWhenMonologueClosed(ContextOwner owner, Action onClosed)
		{
			while (owner.IsActive<UIMonologuePanelContext>())
			{
				yield return null;
			}
			onClosed.Call();
		}

		/// <summary>
		/// Waits one frame, then pushes. Like ChangeStateLater, it acts only when the caller runs
		/// the returned enumerator as a coroutine.
		/// </summary>
		protected static IEnumerator PushMonologueLater(ContextOwner owner, int monologueId, Action onClosed)
		{
			yield return null;
			PushMonologue(owner, monologueId, onClosed);
		}

		protected static IEnumerator ChangeStateLater<T>() where T : BaseState, new()
		{
			yield return null;
			States.Change<T>();
		}

		/// <summary>
		/// Makes going back from the screen now on top lead to the given state.
		/// </summary>
		protected static void PrependState(ContextOwner owner, Type stateType)
		{
			NavigationHistoryManager history = DI.DependencyInjector.Resolve<NavigationHistoryManager>();
			BaseContext screen = owner.GetTopContextItem();
			// Set to null first so the lambda can refer to itself and unsubscribe, which makes the
			// handler fire only once.
			Action onBack = null;
			onBack = () =>
			{
				// A back press while another screen is on top leaves the handler subscribed for a
				// later press.
				if (owner.GetTopContextItem() == screen)
				{
					history.PreBackEvent -= onBack;
					// Next frame, once the back key has closed the screen, unless the back led there already.
					TimeController.RunCoroutine(Utils.Timers.CoroutineUtilities.CallOnNextFrame(() =>
					{
						// IsInstanceOfType also accepts subclasses, so a current state derived
						// from stateType counts as already reached. stateType must be a valid type
						// argument for States.Change, or MakeGenericMethod throws.
						if (!stateType.IsInstanceOfType(States.current))
							typeof(States).GetMethod("Change").MakeGenericMethod(stateType).Invoke(null, null);
					}));
				}
			};
			history.PreBackEvent += onBack;
		}

		protected static void ShowCannotExitRaceMsgBox(ContextOwner owner)
		{
			UIModalWindowContext.Show(owner, "#tutor_cannot_exit_race_title", "#tutor_cannot_exit_race_message", "#ui_ok");
		}

		/// <summary>
		/// Tells the player the race must be won, then restarts it.
		/// </summary>
		protected void RestartWithMsgBox(ContextOwner owner)
		{
			UIModalWindowContext.Show(owner, "#tutor_race_lost_title", "#tutor_race_lost_message", "#ui_restart", () =>
			{
				ProcessRaceRestart(owner);
				States.Change<RaceRestartState>();
			});
		}

		/// <summary>
		/// Tops up to exactly amount and never takes money away; for example, holding 300 with an
		/// amount of 1000 adds 700.
		/// </summary>
		protected static void EnsurePlayerHasMoney(int amount)
		{
			var money = DI.DependencyInjector.Resolve<MoneyManager>();
			if (money.totalMoney < amount)
			{
				money.AddMoney(amount - money.totalMoney);
			}
		}

		protected static void EnsurePlayerHasGold(int amount)
		{
			var money = DI.DependencyInjector.Resolve<MoneyManager>();
			if (money.totalGold < amount)
			{
				money.AddGold(amount - money.totalGold);
			}
		}
	}
}
