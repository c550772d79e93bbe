using System;

namespace DI
{
	/// <summary>
	/// Marks a field that DependencyInjector.MakeDependenciesInjected fills.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class DependencyAttribute : Attribute
	{
	}
}
