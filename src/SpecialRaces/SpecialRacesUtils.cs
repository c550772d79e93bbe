/*
 * Static helpers shared by the three special race types: resolving a race by RaceType from the
 * dependency injector, drawing a map node no saved stage of any race uses, pruning special race
 * timers, and listing a race's stages in display order.
 */
namespace SpecialRaces
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using DB;
	using DB.Meta;
	using DB.Meta.NonStatic;
	using DB.Meta.SmallSerializables;

	using UnityEngine;

	using SpecialRaces.MonoRaces;
	using SpecialRaces.RandomRaces;
	using SpecialRaces.XRaces;

	using static DB.Meta.DayWeekDefinitions;

	public static class SpecialRacesUtils
	{
		/// <summary>
		/// Any other RaceType gives null.
		/// </summary>
		public static SpecialRace GetSpecialRace(RaceType raceType)
		{
			switch (raceType)
			{
				case RaceType.RandomRace:
					return DI.DependencyInjector.Resolve<RandomRace>();
				case RaceType.MonoRace:
					return DI.DependencyInjector.Resolve<MonoRace>();
				case RaceType.XRace:
					return DI.DependencyInjector.Resolve<XRace>();
				default:
					return null;
			}
		}

		public static List<int> GetAllUsedNodeIds()
		{
			List<int> usedNodeIds = new List<int>();
			SaveData.SpecialRaceSaveData saveData = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.SpecialRaceSaveData>();
			// Casts indexes 0 to count minus 1 to RaceType, so every type is covered only while
			// the enum values run consecutively from zero.
			for (int i = 0; i < Enum.GetNames(typeof(RaceType)).Length; i++)
			{
				List<SpecialRaceStageData> raceStageDatas = saveData.Load((RaceType)i);
				if (raceStageDatas == null)
				{
					continue;
				}
				for (int j = 0; j < raceStageDatas.Count; j++)
				{
					int id = raceStageDatas[j].nodeId;
					if (!usedNodeIds.Contains(id))
					{
						usedNodeIds.Add(id);
					}
				}
			}
			return usedNodeIds;
		}
		
		/// <summary>
		/// Draws random nodes in [0, maxNodes) until one is neither saved nor exceptNode; with
		/// maxNodes 5, used {0, 2} and exceptNode 4 it can return only 1 or 3. When the list is
		/// already maxNodes long it returns 0 without drawing.
		/// </summary>
		public static int GetFreeNodeId(int maxNodes, int exceptNode = -1)
		{
			int freeNode = 0;
			List<int> usedNodeIds = GetAllUsedNodeIds();
            if(exceptNode >= 0)
            {
                usedNodeIds.Add(exceptNode);
            }
			if (usedNodeIds.Count < maxNodes)
			{
				do
				{
					freeNode = UnityEngine.Random.Range(0, maxNodes);
				}
				while (usedNodeIds.Contains(freeNode));
				usedNodeIds.Add(freeNode);
			}
			return freeNode;
		}

		public static void FilterUnusedSpecialRacesTimers()
		{
			SpecialRace xRace = SpecialRacesUtils.GetSpecialRace(RaceType.XRace);
			SpecialRace randomRace = SpecialRacesUtils.GetSpecialRace(RaceType.RandomRace);
			SpecialRace monoRace = SpecialRacesUtils.GetSpecialRace(RaceType.MonoRace);

			var timeTracker = DI.DependencyInjector.Resolve<TimeTracker>();
			// The predicate returns false only for names with the SpecOpen or SpecClose prefix
			// that none of the three races reports as valid; every other timer returns true.
			timeTracker.FilterByName(timerName =>
			{
				if (timerName.StartsWith("SpecOpen") ||
						timerName.StartsWith("SpecClose"))
				{
					if (!xRace.IsTimerValid(timerName) &&
							!monoRace.IsTimerValid(timerName) &&
							!randomRace.IsTimerValid(timerName))
					{
						return false;
					}
				}
				return true;
			});
		}

		public static bool HasAvailableStages(RaceType raceType)
		{
			var stages = GetAvailableStages(raceType);
			return stages.Count > 0;
		}

		public static bool HasOpenedStages(RaceType raceType)
		{
			List<SpecialRaceStageData> stages = GetAvailableStages(raceType);
			return stages.FindAll(race => race.openedAndHasAttempts).Count > 0;
		}

		public static List<SpecialRaceStageData> GetAvailableStages(RaceType raceType)
		{
			var specialRace = SpecialRacesUtils.GetSpecialRace(raceType);
			var availableRaces = specialRace.GetAvailableStages().FindAll(race => race.raceType == raceType);
			availableRaces.Sort(CompareStages);
			return availableRaces;
		}

		/// <summary>
		/// Stages open with attempts left sort first; otherwise the smaller openTimeLeft comes
		/// first.
		/// </summary>
		static int CompareStages(SpecialRaceStageData s1, SpecialRaceStageData s2)
		{
			if (s1.openedAndHasAttempts && !s2.openedAndHasAttempts)
			{
				return -1;
			}
			if (s2.openedAndHasAttempts && !s1.openedAndHasAttempts)
			{
				return 1;
			}
			return (int)(s1.openTimeLeft - s2.openTimeLeft);
		}
	}
}
