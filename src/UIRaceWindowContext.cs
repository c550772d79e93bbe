using UI.SmallComponents;

/// <summary>
/// The race screen; its tutorial button opens the controls settings.
/// </summary>
public class UIRaceWindowContext : BaseContext
{
	public TutorFastControlsButton fastControlsButton;

	void Awake()
	{
		fastControlsButton.Link(this);
	}

	public void OnFastControlsButton()
	{
		owner.Push<UISettingsMenuContext>();
	}
}
