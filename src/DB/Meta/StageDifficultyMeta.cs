using System;

namespace DB.Meta
{
	[Serializable]
	public class StageDifficultyMeta
	{
	}
}
