using DB.Meta;

/// <summary>
/// Car selection for the campaign stage remembered in RaceContextData; picking a car replaces this
/// panel with the campaign preview of that stage.
/// </summary>
public class UIRaceCarSelectionPanelContext : UIBaseRaceCarSelectionPanelContext
{
	public override void OnActivate()
	{
		base.OnActivate();
		UpdateCars();
		Tutors.TutorialHelper.GetFSM().ProcessRaceCarSelectionPanelOpened(owner);
	}

	public override void OnSelectCarAndRide(PlayerCarMetaGrom car)
	{
		base.OnSelectCarAndRide(car);
		owner.SubstitutePush<UIRaceCarSelectionPanelContext, UIRacePreviewPanelContext>().Link(RaceContextData.lastStage);
	}

	protected override void UpdateCars()
	{
		base.UpdateCars();
		// Any owned car may race a campaign stage; a rating below the stage's is only warned about
		// in the preview.
		FillCars(0);
	}
}
