/*
 * Serializable reference to a container source row, with behaviour inherited from
 * TableRecordRefBase.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;
using DB.Meta.SmallSerializables;

namespace DB.Meta
{
	[Serializable]
	public class ContainerSourceMetaGromTableRef : TableRecordRefBase
	{
	}
}
