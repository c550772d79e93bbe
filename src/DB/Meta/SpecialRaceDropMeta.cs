/*
 * Serializable row that pairs a race type, a player level range and a race chain with a drop
 * reward pool. A matching table-reference type is declared alongside it.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;
using DB.Meta.SmallSerializables;
using UnityEngine;

namespace DB.Meta
{
	[Serializable]
	public class SpecialRaceDropMeta : IDbItem
	{
		[UnityEngine.SerializeField]
		private int m_id;
		public string name;
		public RaceType raceType;
		/// <summary>
		/// Both level bounds default to 1, so an unset range is 1 to 1.
		/// </summary>
		public int minLevel = 1;
		public int maxLevel = 1;
		public int raceChainId;

		public DropReward rewardPool;
		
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
		
		public override string ToString()
		{
			return ("#" + this.id + ": " + this.name);
		}
	}
	
	[Serializable]
	public class SpecialRaceDropMetaTableRef : TableRecordRefBase
	{
	}
}
