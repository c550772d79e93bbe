/*
 * Caches one instance per save type, hooking its DataInvalidatedEvent to Save so every change
 * rewrites that type's file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

namespace SaveData
{
	/// <summary>
	/// Keeps each save data as a JSON file under the persistent data path: read back on first use,
	/// written whenever the data raises DataInvalidatedEvent.
	/// </summary>
	public class SaveDataManager
	{
		/// <summary>
		/// Fields are serialized as well as properties, and properties with private setters are
		/// written back on load.
		/// </summary>
		static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UsePrivateSetters } }
		};

		readonly Dictionary<Type, ISaveData> m_data = new Dictionary<Type, ISaveData>();

		public T Get<T>() where T : ISaveData, new()
		{
			if (!m_data.TryGetValue(typeof(T), out ISaveData data))
			{
				string path = GetPath(typeof(T));
				// A missing file gives a fresh default instance; unreadable JSON throws.
				data = File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path), s_options) : new T();
				data.DataInvalidatedEvent += Save;
				m_data[typeof(T)] = data;
			}
			return (T)data;
		}

		public void Save(ISaveData data)
		{
			// The runtime type is used, so fields of derived types are written too.
			File.WriteAllText(GetPath(data.GetType()), JsonSerializer.Serialize(data, data.GetType(), s_options));
		}

		static string GetPath(Type type)
		{
			// One file per type name, such as MoneySaveData.json.
			return Path.Combine(Application.persistentDataPath, type.Name + ".json");
		}

		static void UsePrivateSetters(JsonTypeInfo typeInfo)
		{
			foreach (JsonPropertyInfo property in typeInfo.Properties)
			{
				// Fills only setters the default resolver left out, such as private ones.
				if (property.Set == null && property.AttributeProvider is PropertyInfo info && info.SetMethod != null)
					property.Set = info.SetValue;
			}
		}
	}
}
