using DB.Globals;
using DB.Meta;

public static class StageUtils
{
	/// <summary>
	/// The time to beat on the stage for a finish rank: 1 gold, 2 silver, otherwise bronze.
	/// </summary>
	public static string GetStageTargetInfo(StageMetaGrom stageMeta, int finishRank)
	{
		var scores = GlobalParams.instance.finishScores;
		int time = finishRank == 1 ? scores.goldRaceTime : finishRank == 2 ? scores.silverRaceTime : scores.bronzeRaceTime;
		return string.Format(LocDB.Get("#ui_stage_target"), LocDB.Get(stageMeta.name), time);
	}
}
