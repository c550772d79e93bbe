/// <summary>
/// The race screen; its tutorial button opens the controls settings.
/// </summary>
public class UIRaceWindowContext : BaseContext
{
	public void OnFastControlsButton()
	{
		owner.Push<UISettingsMenuContext>();
	}
}
