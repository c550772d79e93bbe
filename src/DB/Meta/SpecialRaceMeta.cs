/*
 * Serializable row configuring a special race: its race type, its availability and lifetime in
 * minutes, and per-level-band entries that carry stage info. The Getter properties expose these
 * fields through ISpecialRaceMeta. GetStagesInfo picks the band that matches a player level.
 */
using System;
using System.Collections.Generic;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;
using UnityEngine;
using DB.Meta.SmallSerializables;

namespace DB.Meta
{
	[Serializable]
	public class SpecialRaceMeta : IDbItem, ISpecialRaceMeta
	{
		[UnityEngine.SerializeField]
		private int m_id;
		public string name;
		public RaceType raceType;
		/// <summary>
		/// Unset rows get 240 minutes of availability and 120 minutes of lifetime.
		/// </summary>
		public int availableTimeMinutes = 240;
		public int lifeTimeMinutes = 120;
		public List<SpecialRaceMaxNumberOfAvailableRaces> maxNumberOfAvailableRaces;
		
		private DatabasesAccessor m_DBAccessorRef = DatabasesAccessor.Instance;
		
		public int id
		{
			set {
				m_id = value;
			}
			get {
				return m_id;
			}
		}
		
		public int availableTimeMinutesGetter => availableTimeMinutes;
		public int lifeTimeMinutesGetter => lifeTimeMinutes;
		public List<SpecialRaceMaxNumberOfAvailableRaces> maxNumberOfAvailableRacesGetter => maxNumberOfAvailableRaces;

		public override string ToString()
		{
			return ("#" + this.id + ": " + this.name);
		}
		
		/// <summary>
		/// Takes the first band whose inclusive minLevel and maxLevel contain the level, so with
		/// bands 1-5 and 6-10, level 6 picks the second band. Returns null when no band matches,
		/// and a null band list throws.
		/// </summary>
		public List<SpecialRaceStageInfo> GetStagesInfo(int level) {
			SpecialRaceMaxNumberOfAvailableRaces currentMaxNumberOfAvailableRaces = maxNumberOfAvailableRacesGetter.Find(
				(target => {
					return level >= target.minLevel && level <= target.maxLevel;
				})
			);

			return currentMaxNumberOfAvailableRaces?.stagesInfo;
		}
	}
	
	[Serializable]
	public class SpecialRaceMetaTableRef : TableRecordRefBase
	{
	}
}
