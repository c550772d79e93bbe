/*
 * Parses the database JSON once in the constructor. The "GlobalParams" key fills
 * GlobalParams.instance, and every other key becomes one typed list. Those lists are then served
 * by record type through GetSchema, and the static Instance points at the latest accessor built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using DB.Globals;

namespace GromDatabase
{
	/// <summary>
	/// The loaded schemas: one per record type, read from the database file whose keys name the record
	/// types of DB.Meta (and "GlobalParams").
	/// </summary>
	public class DatabasesAccessor
	{
		public static DatabasesAccessor Instance { get; private set; }

		static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
		readonly Dictionary<Type, IList> m_schemas = new Dictionary<Type, IList>();

		public DatabasesAccessor(string json)
		{
			Instance = this;
			// Each top-level key is a table. Type.GetType is called with throwOnError true, so a
			// key with no matching DB.Meta type throws and ends the load.
			foreach (JsonProperty table in JsonDocument.Parse(json).RootElement.EnumerateObject())
			{
				if (table.Name == "GlobalParams")
				{
					GlobalParams.instance = table.Value.Deserialize<GlobalParams>(s_options);
					continue;
				}
				Type recordType = Type.GetType("DB.Meta." + table.Name, true);
				m_schemas[recordType] = (IList)table.Value.Deserialize(typeof(BaseSchema<>).MakeGenericType(recordType), s_options);
			}
		}

		public BaseSchema<T> GetSchema<T>() where T : IDbItem
		{
			// A record type with no table gets a new empty schema. It is not stored, so each call
			// returns a different empty list.
			return m_schemas.TryGetValue(typeof(T), out IList schema) ? (BaseSchema<T>)schema : new BaseSchema<T>();
		}
	}
}
