/*
 * Serializable database row for a map, with a display name, a localization key and a super boss
 * id, and the id kept in a serialized private field.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;
using UnityEngine;

namespace DB.Meta
{
	[Serializable]
	public class MapMetaGrom : IDbItem
	{
		[UnityEngine.SerializeField]
		private int m_id;
		public string name;
		public string nameLocKey;
		public int superBossId;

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
}
