/*
 * Typed schema holding special race drop rows, with behaviour inherited from BaseSchema.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;

namespace DB.Meta
{
	[Serializable]
	public class SpecialRaceDropMetaDatabase : BaseSchema<SpecialRaceDropMeta>
	{
	}
}
