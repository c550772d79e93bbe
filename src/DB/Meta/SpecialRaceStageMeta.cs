/*
 * Serializable row for a special race stage, limited to a level range and a race chain, that lists
 * level resource paths and light presets. A matching table-reference type is declared alongside
 * it.
 */
using System;
using System.Collections.Generic;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;
using UnityEngine;

namespace DB.Meta
{
	[Serializable]
	public class SpecialRaceStageMeta : IDbItem
	{
		[UnityEngine.SerializeField]
		private int m_id;
		public string name;
		public RaceType raceType;
		public int minLevel;
		public int maxLevel;
		public int raceChainId;
		public List<string> levelResourcePaths;
		public List<string> lightPresets;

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
	public class SpecialRaceStageMetaTableRef : TableRecordRefBase
	{
	}
}
