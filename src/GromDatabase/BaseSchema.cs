using System;
using System.Collections.Generic;

namespace GromDatabase
{
	/// <summary>
	/// The records of one table.
	/// </summary>
	[Serializable]
	public class BaseSchema<T> : List<T> where T : IDbItem
	{
	}
}
