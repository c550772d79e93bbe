using DI;
using UnityEngine;
using Utils.Timers;

namespace GameCore
{
	/// <summary>
	/// The game's start: registers the services and creates the scene objects the game runs on.
	/// </summary>
	public class GameStart : MonoBehaviour
	{
		void Awake()
		{
			States.Init();
			gameObject.AddComponent<TimeController>();
			GlobalEventSystem.EventListeners.Clear();
			gameObject.AddComponent<KeepAlive>();
			var owner = new GameObject("UI", typeof(Canvas), typeof(KeepAlive)).AddComponent<ContextOwner>();
			owner.canvas = owner.gameObject.AddComponent<UnityEngine.UI.Image>();
			DependencyInjector.Register(new NavigationHistoryManager { contextOwner = owner });
			DependencyInjector.Register(new DB.BaseModel());
			DependencyInjector.Register(new SaveData.SaveDataProxy());

			// Garage: car upgrades and VIP.
			DependencyInjector.Register(new CarUpgradeService());
			DependencyInjector.Register(new VIPService(DependencyInjector.Resolve<SaveData.SaveDataProxy>()));

			// Recording.
			gameObject.AddComponent<EveryplayManager>();

			var audioSourcePool = new GameObject("AudioSourcePool", typeof(KeepAlive)).AddComponent<AudioSourcePool>();
			audioSourcePool.audioSourcePrefab = new GameObject("AudioSource", typeof(KeepAlive)).AddComponent<AudioSource>();

			// Economy: money, fuel, level, inventory, chapters, ads, and the map's container storage
			// and level-up rewards.
			var saveDataProxy = DependencyInjector.Resolve<SaveData.SaveDataProxy>();
			var moneyManager = new MoneyManager(saveDataProxy);
			DependencyInjector.Register(moneyManager);
			DependencyInjector.Register(new FuelService(saveDataProxy));
			DependencyInjector.Register(new PlayerManager(saveDataProxy, DependencyInjector.Resolve<DB.BaseModel>()));
			DependencyInjector.Register(new Inventory(saveDataProxy, moneyManager));
			DependencyInjector.Register(new Custom.ChapterManager());
			DependencyInjector.Register(new PelvaLixAnalyticsEventHandler());
			DependencyInjector.Register<Ads.IAdsProvider>(new Ads.UnityAdsProvider());
			new PurchaseService(DependencyInjector.Resolve<Ads.IAdsProvider>());
			DynamicModels.DynamicModelManager.Clear();
			ContainerUtils.ActualizeContainerStates();
			DependencyInjector.Register(gameObject.AddComponent<ContainerStorage>());
			DependencyInjector.Register(gameObject.AddComponent<PlayerLevelUpManager>());

			// Special races, with the timers their stages keep; listeners of the last start dropped.
			DB.Meta.NonStatic.SpecialRaceStageData.StageStateChangedEvent = null;
			DependencyInjector.Register(saveDataProxy.Get<TimeTracker>());
			DependencyInjector.Register(gameObject.AddComponent<SpecialRaces.XRaces.XRace>());
			DependencyInjector.Register(gameObject.AddComponent<SpecialRaces.MonoRaces.MonoRace>());
			DependencyInjector.Register(gameObject.AddComponent<SpecialRaces.RandomRaces.RandomRace>());
			gameObject.AddComponent<SpecialRaceTimersFilter>();

			// A new save: the player gets the tutorial car and the lesson race is done, as the BuyCar
			// and lesson race tutorials, which are not part of this code, would leave them.
			var shownTutorials = saveDataProxy.Get<SaveData.ShownTutorialsSaveData>();
			if (!shownTutorials.IsShown(TutorialKeys.TutorialStage))
			{
				saveDataProxy.Get<SaveData.PlayerCarsSaveData>().SetCarPurchased(DB.Globals.GlobalParams.instance.tutorialParams.tutorialBuyCarId, true);
				shownTutorials.SetShown(TutorialKeys.TutorialStage);
			}

			// Tutorials: the first one not yet shown becomes current.
			Tutors.TutorialHelper.StartFirstFSM();

			// The map is entered on the first frame, once every scene component has started.
			TimeController.RunCoroutine(CoroutineUtilities.CallOnNextFrame(() =>
			{
				States.Change<WorldMapState>();
				new GameNotifyManager();
			}));
		}
	}
}
