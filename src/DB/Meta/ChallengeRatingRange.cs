using System;

namespace DB.Meta
{
	/// <summary>
	/// Rating rules: the rating help shows when a stage outrates the car by minHelpStageDifference.
	/// </summary>
	[Serializable]
	public class ChallengeRatingRange
	{
		public int minHelpStageDifference;
	}
}
