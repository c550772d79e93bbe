/*
 * Typed schema holding special race stage rows, with behaviour inherited from BaseSchema.
 */
using System;
using DB.Meta;
using GromDatabase;
using JetBrains.Annotations;

namespace DB.Meta
{
	[Serializable]
	public class SpecialRaceStageMetaDatabase : BaseSchema<SpecialRaceStageMeta>
	{
	}
}
