/// <summary>
/// Preview of a campaign stage.
/// </summary>
public class UIRacePreviewPanelContext : UIRacePreviewPanelContextBase
{
}
