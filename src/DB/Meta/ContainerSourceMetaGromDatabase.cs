/*
 * Typed schema holding container source rows, with all behaviour inherited from BaseSchema.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;
using DB.Meta.SmallSerializables;

namespace DB.Meta
{
	[Serializable]
	public class ContainerSourceMetaGromDatabase : BaseSchema<ContainerSourceMetaGrom>
	{
	}
}
