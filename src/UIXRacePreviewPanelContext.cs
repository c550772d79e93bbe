/*
 * Special race preview panel that sets its race type to XRace in its constructor and shows the
 * back button.
 */
using DynamicModels;
using DynamicModels.Data;
using SaveData;

public class UIXRacePreviewPanelContext : UISpecialRacePreviewPanelContextBase
{
	public UIXRacePreviewPanelContext()
	{
		raceType = DB.Meta.RaceType.XRace;
	}

	public override BackButtonDisplayMode backButtonDisplayMode { get { return BackButtonDisplayMode.Show; } }
}
