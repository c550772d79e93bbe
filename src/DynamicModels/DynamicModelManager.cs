using System;
using System.Collections.Generic;

namespace DynamicModels
{
	public static class DynamicModelManager
	{
		static readonly Dictionary<Type, DynamicModel> s_models = new Dictionary<Type, DynamicModel>();

		public static T Get<T>() where T : DynamicModel, new()
		{
			if (!s_models.TryGetValue(typeof(T), out var model))
			{
				model = new T();
				s_models[typeof(T)] = model;
			}

			return (T)model;
		}

		/// <summary>
		/// Destroys every model, so a new game starts with fresh ones.
		/// </summary>
		public static void Clear()
		{
			foreach (var model in s_models.Values)
			{
				model.OnDestroy();
			}

			s_models.Clear();
		}
	}
}
