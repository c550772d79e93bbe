/*
 * Serializable database row for a boss, holding its name and avatar, with the id kept in a
 * serialized private field behind a property.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;
using UnityEngine;

namespace DB.Meta
{
	[Serializable]
	public class BossMetaGrom : IDbItem
	{
		public string name;
		public string avatar;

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
			return ("#" + this.id + ": " + this.name);
		}
	}
}
