using System;

namespace GromDatabase
{
	/// <summary>
	/// Reference to a record of a table by its id.
	/// </summary>
	[Serializable]
	public class TableRecordRefBase
	{
		public int id;
	}
}
