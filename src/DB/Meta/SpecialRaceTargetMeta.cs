/*
 * Serializable row for special race targets, limited to a race type, a level range and a race
 * chain, that lists stage-and-car entries. A matching table-reference type is declared alongside
 * it.
 */
using System;
using System.Collections.Generic;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;
using DB.Meta.SmallSerializables;
using UnityEngine;

namespace DB.Meta
{
	[Serializable]
	public class SpecialRaceTargetMeta : IDbItem
	{
		[UnityEngine.SerializeField]
		private int m_id;
		public string name;
		public RaceType raceType;
		public int minLevel;
		public int maxLevel;
		public int raceChainId;
		public List<StageAndCarData> stageAndCarData;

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
	public class SpecialRaceTargetMetaTableRef : TableRecordRefBase
	{
	}
}
