using System.Collections.Generic;
using DB;
using DB.Globals;
using DB.Meta;
using DB.Meta.NonStatic;
using UnityEngine;

/// <summary>
/// Stage difficulty from the ratings of the stage and of the car raced.
/// </summary>
public static class RatingUtility
{
	/// <summary>
	/// Easy when the car outrates the stage, hard from the rating help's gap on, normal between.
	/// A stage raced in its own car is a challenge rating: the car is taken as rated as the stage.
	/// </summary>
	public static StageDifficultyMeta GetSpecialStageDifficulty(SpecialRaceStageData stageData, out bool isChallengeRating)
	{
		isChallengeRating = stageData.stageAndCarData != null && stageData.stageAndCarData.hardcodedCarId > 0;
		int gap = isChallengeRating ? 0 : stageData.requiredRating - stageData.GetRelatedCarRating();
		int index = gap < 0 ? 0 : gap < GlobalParams.instance.rating.minHelpStageDifference ? 1 : 2;
		List<StageDifficultyMeta> difficulties = DI.DependencyInjector.Resolve<BaseModel>().QueryAll<StageDifficultyMeta>();
		return difficulties[Mathf.Min(index, difficulties.Count - 1)];
	}

	/// <summary>
	/// A time trial has no rivals to be rated against.
	/// </summary>
	public static bool IsRatingIgnoredForRaceType(RaceType raceType)
	{
		return raceType == RaceType.TimeTrial;
	}
}
