/*
 * Special race preview panel whose constructor sets the race type to RandomRace.
 */
using DynamicModels;
using DynamicModels.Data;
using SaveData;

public class UIRandomRacePreviewPanelContext : UISpecialRacePreviewPanelContextBase
{
	public UIRandomRacePreviewPanelContext()
	{
		raceType = DB.Meta.RaceType.RandomRace;
	}
}
