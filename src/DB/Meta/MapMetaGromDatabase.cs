/*
 * Typed schema holding map rows, with all behaviour inherited from BaseSchema.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;

namespace DB.Meta
{
	[Serializable]
	public class MapMetaGromDatabase : BaseSchema<MapMetaGrom>
	{
	}
}
