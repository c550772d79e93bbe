/*
 * A static map from type to one instance: Register stores it, Resolve returns it or null, and
 * MakeDependenciesInjected fills fields marked with DependencyAttribute.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DI
{
	/// <summary>
	/// One registered instance per type; [Dependency] fields are filled from them.
	/// </summary>
	public static class DependencyInjector
	{
		static readonly Dictionary<Type, object> s_instances = new Dictionary<Type, object>();

		public static void Register<T>(T instance)
		{
			// A later registration for the same type replaces the earlier one.
			s_instances[typeof(T)] = instance;
		}

		public static T Resolve<T>()
		{
			// An unregistered class type gives null; an unregistered value type makes the cast
			// throw.
			return (T)Resolve(typeof(T));
		}

		static object Resolve(Type type)
		{
			object instance;
			return s_instances.TryGetValue(type, out instance) ? instance : null;
		}

		public static void MakeDependenciesInjected(object target)
		{
			// Walks base classes too, since DeclaredOnly lists each type's own fields; the field
			// type must match the registered type exactly.
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsDefined(typeof(DependencyAttribute), false))
					{
						field.SetValue(target, Resolve(field.FieldType));
					}
				}
			}
		}
	}
}
