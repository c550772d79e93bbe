using DynamicModels;
using UI.CarUpgrades;
using UnityEngine.UI;

/// <summary>
/// The garage car view's bottom row; the top row comes with it, over it.
/// </summary>
public class UIBottomGarageRowContext : BaseContext
{
	public Button upgradesButton;
	public Button inventoryButton;

	void Awake()
	{
		upgradesButton.onClick.AddListener(OnUpgradesButton);
		inventoryButton.onClick.AddListener(OnInventoryButton);
	}

	public override void OnActivate()
	{
		base.OnActivate();
		owner.Push<UITopGarageRowContext>();
		Tutors.TutorialHelper.GetFSM().ProcessGarageCarViewOpened(owner);
	}

	/// <summary>
	/// The upgrade list takes the car view's place; closing it brings the car view back.
	/// </summary>
	void OnUpgradesButton()
	{
		owner.SubstitutePush<UIBottomGarageRowContext, UICarUpgradeTypeListPanel>().Link(DynamicModelManager.Get<CarSelection>().currentCarId.Value);
	}

	void OnInventoryButton()
	{
		owner.Push<UIInventoryContext>();
	}
}
