/*
 * After the base car selection, replaces this panel with the random race preview and links the
 * special race data from the stage wrapper. Cars are filled using the stage's required rating.
 */
using UI.Helpers.Wrappers;

public class UIRandomRaceCarSelectionPanelContext : UIBaseRaceCarSelectionPanelContext
{
	public override void OnSelectCarAndRide(DB.Meta.PlayerCarMetaGrom car)
	{
		base.OnSelectCarAndRide(car);
		UIRandomRacePreviewPanelContext preview = owner.SubstitutePush<UIRandomRaceCarSelectionPanelContext, UIRandomRacePreviewPanelContext>();
		// The cast throws unless m_stageMeta is a SpecialRaceMetaWrapper.
		preview.Link(((SpecialRaceMetaWrapper)m_stageMeta).data);
	}

	protected override void UpdateCars()
	{
		base.UpdateCars();
		if (m_stageMeta != null)
		{
			FillCars(m_stageMeta.requiredRating);
		}
	}
}
