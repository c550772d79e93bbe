using DB.Meta;
using DB.Meta.NonStatic;

/// <summary>
/// What the race being loaded or last raced is: its type, stage and, for a special race, the
/// special stage id.
/// </summary>
public static class RaceContextData
{
	public static RaceType lastRaceType;
	public static StageMetaGrom lastStage;
	public static string lastSpecialRaceId;
	public static int lastCampaignId;

	public static bool IsLastRaceSpecial()
	{
		return lastSpecialRaceId != null;
	}

	public static void RememberSpecialRace(SpecialRaceStageData stageData)
	{
		lastRaceType = stageData.raceType;
		lastStage = stageData.GetStageMeta();
		lastSpecialRaceId = stageData.id;
		lastCampaignId = 0;
	}

	public static void RememberCampaignRace(StageMetaGrom stage)
	{
		// A campaign stage is raced single-player; a time trial, having no rivals, is a race type of its own.
		lastRaceType = stage.stageType == StageType.TimeTrial ? RaceType.TimeTrial : RaceType.SinglePlayer;
		lastStage = stage;
		lastSpecialRaceId = null;
		lastCampaignId = CampaignsIds.Story;
	}
}
