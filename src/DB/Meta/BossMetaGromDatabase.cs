/*
 * Typed schema holding boss rows, with all behaviour inherited from BaseSchema.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;

namespace DB.Meta
{
	[Serializable]
	public class BossMetaGromDatabase : BaseSchema<BossMetaGrom>
	{
	}
}
