/*
 * Serializable database row describing a container source. It holds a race type, a stage type, an
 * optional car id and player level, and primary and secondary lists of container chances.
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
	public class ContainerSourceMetaGrom : IDbItem
	{
		public string stringId;
		public RaceType raceType;
		public StageType stageType;
		/// <summary>
		/// carId and playerLevel both default to -1 when the data sets no value.
		/// </summary>
		public int carId = -1;
		public int playerLevel = -1;
		public List<ItemChance> containers;
		public List<ItemChance> containersSecondary;

		[UnityEngine.SerializeField]
		private int m_id;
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
			return ("#" + this.id + ": " + this.stringId);
		}
	}
}
