/*
 * Serializable reference to a boss row, with all behaviour inherited from TableRecordRefBase.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;

namespace DB.Meta
{
	[Serializable]
	public class BossMetaGromTableRef : TableRecordRefBase
	{
	}
}
