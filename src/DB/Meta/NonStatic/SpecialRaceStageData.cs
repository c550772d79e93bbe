using System;
using System.Collections.Generic;
using DB.Meta.SmallSerializables;
using SpecialRaces;

namespace DB.Meta.NonStatic
{
	/// <summary>
	/// One special race stage on the world map: where and what is raced, its reward, its state,
	/// attempts and the open and close timers it keeps in the TimeTracker.
	/// </summary>
	[Serializable]
	public class SpecialRaceStageData
	{
		/// <summary>
		/// A plain delegate rather than an event, so a new start of the game can drop the listeners.
		/// </summary>
		public static Action<SpecialRaceStageData> StageStateChangedEvent;

		public event Action<TimeSpan> OpenTimeLeftChangedEvent;
		public event Action<TimeSpan> CloseTimeLeftChangedEvent;

		public const int maxAttempts = 3;

		public string id;
		public int nodeId;
		public string levelResourcePath;
		public StageAndCarData stageAndCarData;
		public RaceType raceType;
		public List<string> lightPresets;
		public SpecialRaceStageStateType state;
		public int attempts = maxAttempts;
		public DropReward reward;
		public int stageMetaId;
		/// <summary>
		/// From the race meta: the stage opens after availableTime - lifeTime and closes lifeTime
		/// later.
		/// </summary>
		public int availableTimeMinutes;
		public int lifeTimeMinutes;

		StageMetaGrom m_stageMeta;

		static TimeTracker timeTracker { get { return DI.DependencyInjector.Resolve<TimeTracker>(); } }

		string openTimerName { get { return "SpecOpen" + id; } }
		string closeTimerName { get { return "SpecClose" + id; } }

		public float openTimeLeft { get { return timeTracker.GetTimeLeft(openTimerName); } }
		public float closeTimeLeft { get { return timeTracker.GetTimeLeft(closeTimerName); } }

		public bool opened { get { return state == SpecialRaceStageStateType.Opened; } }
		public bool closed { get { return state == SpecialRaceStageStateType.Closed; } }
		public bool completed { get { return state == SpecialRaceStageStateType.Completed; } }
		public bool attemptsExpired { get { return attempts <= 0; } }
		public bool openedAndHasAttempts { get { return opened && !attemptsExpired; } }
		public bool availableForDisplay { get { return state == SpecialRaceStageStateType.Added || opened; } }
		public bool availableForRace { get { return openedAndHasAttempts; } }
		public int stageOrder { get { return nodeId + 1; } }
		public StageType stageType { get { StageMetaGrom stageMeta = GetStageMeta(); return stageMeta != null ? stageMeta.stageType : default(StageType); } }
		public int requiredRating { get { return GetStageMeta().requiredRating; } }

		public void SetReward(DropReward reward)
		{
			this.reward = reward;
		}

		public void SetRaceMeta(ISpecialRaceMeta raceMeta)
		{
			availableTimeMinutes = raceMeta.availableTimeMinutesGetter;
			lifeTimeMinutes = raceMeta.lifeTimeMinutesGetter;
		}

		public void SetStageMeta(StageMetaGrom stageMeta)
		{
			stageMetaId = stageMeta.id;
			m_stageMeta = null;
		}

		/// <summary>
		/// A copy of the stage meta named by this stage's id and raced in the stage's own car, if it
		/// has one.
		/// </summary>
		public StageMetaGrom GetStageMeta()
		{
			if (m_stageMeta == null)
			{
				StageMetaGrom stageMeta = DI.DependencyInjector.Resolve<BaseModel>().GetById<StageMetaGrom>(stageMetaId);
				if (stageMeta == null) return null;
				m_stageMeta = stageMeta.Clone();
				if (GetHardcodedCarId() > 0)
				{
					m_stageMeta.carClassAcceptance = Enums.CarClassAcceptance.HardcodedCar;
					m_stageMeta.hardcodedCarId = GetHardcodedCarId();
				}
			}
			m_stageMeta.stringID = id;
			return m_stageMeta;
		}

		/// <summary>
		/// Gives the stage its id and starts the countdown to its opening.
		/// </summary>
		public void Add()
		{
			id = Guid.NewGuid().ToString();
			timeTracker.StartTimer(openTimerName, (availableTimeMinutes - lifeTimeMinutes) * 60);
			SetState(SpecialRaceStageStateType.Added);
		}

		public void SetState(SpecialRaceStageStateType state)
		{
			this.state = state;
			if (state != SpecialRaceStageStateType.Added)
			{
				timeTracker.RemoveTimer(openTimerName);
				timeTracker.RemoveTimer(closeTimerName);
			}
			if (state == SpecialRaceStageStateType.Opened)
			{
				attempts = maxAttempts;
				timeTracker.StartTimer(closeTimerName, lifeTimeMinutes * 60);
			}
			StageStateChangedEvent?.Invoke(this);
		}

		/// <summary>
		/// Reports the time left and opens or closes the stage when its timer ran out.
		/// </summary>
		public void Update()
		{
			if (state == SpecialRaceStageStateType.Added)
			{
				OpenTimeLeftChangedEvent?.Invoke(TimeSpan.FromSeconds(openTimeLeft));
				if (openTimeLeft <= 0) SetState(SpecialRaceStageStateType.Opened);
			}
			else if (opened)
			{
				CloseTimeLeftChangedEvent?.Invoke(TimeSpan.FromSeconds(closeTimeLeft));
				if (closeTimeLeft <= 0) SetState(SpecialRaceStageStateType.Closed);
			}
		}

		public void DecreaseAttempts()
		{
			if (attempts > 0) attempts--;
		}

		public bool IsTimerOwner(string timerName)
		{
			return timerName == openTimerName || timerName == closeTimerName;
		}

		public bool IsReadyToRemove()
		{
			return !availableForDisplay;
		}

		/// <summary>
		/// The rating of the car raced: the stage's own car when it has one, else the selected car.
		/// </summary>
		public int GetRelatedCarRating()
		{
			int carId = GetHardcodedCarId();
			if (carId <= 0) carId = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId;
			return (int)DI.DependencyInjector.Resolve<CarUpgradeService>().GetFractionalTotalCarRating(carId);
		}

		/// <summary>
		/// A stage with its own car can be raced only when the player owns that car.
		/// </summary>
		public bool CheckNeededCar()
		{
			int carId = GetHardcodedCarId();
			return carId <= 0 || CarServiceManager.IsCarOwned(carId);
		}

		int GetHardcodedCarId()
		{
			return stageAndCarData != null ? stageAndCarData.hardcodedCarId : -1;
		}

		/// <summary>
		/// Stages saved before stages had ids get one.
		/// </summary>
		public void MigrateOldData()
		{
			if (string.IsNullOrEmpty(id)) id = Guid.NewGuid().ToString();
		}
	}
}
