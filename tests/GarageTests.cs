/*
 * Integration tests for the garage screens, driven through the navigation context stack, the
 * current-car selection and the save data. Small helpers resolve the shared services from the
 * dependency injector, so every test reads and changes the same live state after Boot.Game. They
 * cover car overview and selling, paint preview and purchase, the delivery timer and its ad and
 * gold skips, assorted small panels, and upgrade-state triggers.
 */
using System.Collections.Generic;
using DB;
using DB.Meta;
using DI;
using DynamicModels;
using SaveData;
using UI.Context;
using UI.SmallComponents;
using UI.Templates;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
	static ContextOwner Owner => DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner;
	static CarSelection Selection => DynamicModelManager.Get<CarSelection>();
	static PlayerCarsSaveData Cars => DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>();
	static MoneyManager Money => DependencyInjector.Resolve<MoneyManager>();
	static CarUpgradeService Upgrades => DependencyInjector.Resolve<CarUpgradeService>();

	/// <summary>
	/// Rewrites the whole settings record for the car, because the change is stored only once
	/// SetSettingsForCar is called with the edited copy.
	/// </summary>
	static void Install(int carId, UpgradeName upgradeName, params bool[] levels)
	{
		var settings = Cars.GetSettingsForCar(carId);
		settings.upgrades.SetInstalledUpgrades(upgradeName, levels);
		Cars.SetSettingsForCar(carId, settings);
	}

	[Fact]
	public void OverviewShowsTheLoadedCarAndSellsItWithItsUpgrades()
	{
		Boot.Game();
		var overview = Owner.Push<UICarOverviewPanelContext>();
		// The overview stays hidden until a car is selected, and becomes active on the
		// SetCurrentCar call.
		Assert.False(overview.gameObject.activeSelf);
		Cars.SetCarPurchased(1, true);
		// Two installed piston block levels make the rating 43.8 here; after the sale removes them
		// it falls to 40.3.
		Install(1, UpgradeName.PistonBlock, true, true);
		Selection.SetCurrentCar(1);
		Assert.True(overview.gameObject.activeSelf);
		Assert.Equal("Ranger", overview.currentCarNameText.text);
		Assert.Equal("43.8", overview.carRatingText.text);
		Assert.Same(overview.carClassSUV, overview.carClass.sprite);
		Assert.Equal("180", overview.carSpecsWindow.maxSpeedText.text);

		overview.OnSellButton();
		var confirm = Owner.Get<UIModalWindowContext>();
		Assert.Equal("Sell the car for 800?", confirm.messageText.text);
		// Confirming the sale clears the purchase and the installed upgrades, and adds the 800
		// shown in the prompt to a balance that ends at exactly 800.
		confirm.yesButton.onClick.Invoke();
		Assert.False(Cars.IsCarPurchased(1));
		Assert.Empty(Upgrades.GetInstalledUpgrades<IUpgrade>(1, UpgradeName.PistonBlock));
		Assert.Equal(800, Money.totalMoney);
		Assert.Equal("40.3", overview.carRatingText.text);

		// A car without a credit price sells for its gold price times the coin factor.
		Selection.SetCurrentCar(2);
		Assert.Same(overview.carClassJP, overview.carClass.sprite);
		overview.OnSellButton();
		Assert.Equal("Sell the car for 2500?", confirm.messageText.text);
	}

	[Fact]
	public void PaintShopPreviewsRestoresAndPaintsOnlyWhenAffordable()
	{
		Boot.Game();
		Selection.SetCurrentCar(1);
		var car = Selection.currentCarInstance.GetComponent<CustomizeCar>();
		var shop = Owner.Push<UICustomizationShopPanelContext>();
		var templates = shop.paintTemplatesHolder.GetComponentsInChildren<PaintTemplate>();
		Assert.Equal(new[] { 1, 2, 3 }, System.Array.ConvertAll(templates, t => t.linkedCarColor.id));
		// Only the template of the car's current colour starts switched on.
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(templates, t => t.toggle.isOn));
		templates[2].toggle.isOn = true;
		// Switching a template on previews its colour on the car and shows its price before
		// anything is bought.
		Assert.Equal(Color.blue, car.GetCarColor());
		Assert.Equal("800", shop.paintCostText.text);
		shop.Back();
		// Leaving the shop without painting puts the original white back.
		Assert.Equal(Color.white, car.GetCarColor());

		Owner.Push<UICustomizationShopPanelContext>();
		templates[2].toggle.isOn = true;
		shop.OnPaint();
		// With too little money, painting opens a modal captioned "Not enough money" instead of
		// charging.
		Assert.Equal("Not enough money", Owner.Get<UIModalWindowContext>().captionText.text);
		Owner.Pop();
		Money.AddMoney(1000);
		shop.OnPaint();
		Owner.Get<UIModalWindowContext>().yesButton.onClick.Invoke();
		templates[1].toggle.isOn = true;
		shop.Back();
		// After the confirmed purchase, 1000 added leaves 200, which is the 800 paint price.
		// Choosing another template afterwards and going back restores the bought blue rather than
		// white.
		Assert.Equal(200, Money.totalMoney);
		Assert.Equal(Color.blue, car.GetCarColor());
		Selection.SetCurrentCar(1);
		// Reselecting the car spawns a new instance that still wears blue, so the paint is stored
		// and not only previewed.
		Assert.Equal(Color.blue, Selection.currentCarInstance.GetComponent<CustomizeCar>().GetCarColor());

		var modal = Owner.Push<UICarPaintModalPanelContext>();
		int bought = 0;
		modal.clickBuyEvent = () => bought++;
		modal.SetPrice(1500);
		modal.OnBuyClick();
		Owner.Push<UICarPaintModalPanelContext>().OnBuyClick();
		// Two buy clicks count once, so only the first buy click reaches the handler.
		Assert.Equal(1, bought);
		Assert.False(Owner.IsActive<UICarPaintModalPanelContext>());
	}

	[Fact]
	public void DeliveryWindowShowsTheTimerSkipsAndClosesWhenTheCarArrives()
	{
		Boot.Game();
		var delivery = DynamicModelManager.Get<CarDelivery>();
		delivery.DeliverCar(3, 3600);
		Selection.SetCurrentCar(3);
		var window = Owner.Push<UICarDeliveryModalContext>();
		// A 3600-second delivery shows as 01:00:00 with a skip cost of 60.
		Assert.Equal("01:00:00 60", window.timerText.text + " " + window.skipCostText.text);
		Assert.Equal("Watch a video to skip 30 minutes of delivery", window.skipWithAdDescriptionText.text);
		Boot.Frames(30);
		Assert.Equal("00:59:30 60", window.timerText.text + " " + window.skipCostText.text);
		// The ad button alone leaves the timer at 3570. The 30-minute reduction only comes when
		// the ad provider reports the ad as shown, taking 3570 down to 1770.
		window.OnSkipWithAdButton();
		Assert.Equal(3570, delivery.GetDeliveryTimer(3), 0);
		new UI.Skips.Impl.DeliverySkipInfoProvider(Selection, delivery).ProcessAdShow();
		Assert.Equal(1770, delivery.GetDeliveryTimer(3), 0);
		window.OnSkipWithGoldButton();
		// Without enough gold the skip opens the shop instead of paying.
		Assert.True(Owner.IsActive<UIShopContext>());
		Money.AddGold(40);
		window.OnSkipWithGoldButton();
		// With 40 gold added the balance ends at 10, the delivery window closes and the car counts
		// as purchased.
		Assert.Equal(10, Money.totalGold);
		Assert.False(Owner.IsActive<UICarDeliveryModalContext>());
		Assert.True(Cars.IsCarPurchased(3));

		UI.Modals.CarDeliveredModal.Show(Owner, 3);
		Assert.Equal("Your Brute has been delivered!", Owner.Get<UIModalWindowContext>().messageText.text);
	}

	[Fact]
	public void SmallGaragePanels()
	{
		Boot.Game();
		var process = Owner.Push<UICarUpgradesProcessContext>();
		var upgrade = Upgrades.GetUpgrades<IUpgrade>(1, UpgradeName.Turbo)[0];
		process.Link(new List<CarServiceUpgradeInfo> { new CarServiceUpgradeInfo { carId = 1, upgrade = upgrade } });
		Assert.Equal("1", process.countText.text);
		Assert.Equal("Turbo 1", process.itemsPanel.itemTemplate.transform.parent.GetChild(1).GetComponent<TMPro.TextMeshProUGUI>().text);
		// With one linked upgrade, the list is shown, the empty panel is hidden, and the first row
		// is named "Turbo 1".
		Assert.True(process.scrollRect.gameObject.activeSelf && !process.emptyPanel.activeSelf);
		// A null list is treated as empty: the count is 0 and the empty panel replaces the list.
		process.Link(null);
		Assert.Equal("0", process.countText.text);
		Assert.True(!process.scrollRect.gameObject.activeSelf && process.emptyPanel.activeSelf);

		var noMoney = Owner.Push<UINoEnoughMoneyModalPanelContext>();
		int shop = 0;
		noMoney.clickShopEvent = () => shop++;
		noMoney.OnShopClick();
		Owner.Push<UINoEnoughMoneyModalPanelContext>().OnShopClick();
		// As with the paint modal, only the first shop click is reported.
		Assert.Equal(1, shop);

		var rating = Boot.Spawn<CarRatingSetter>();
		rating.CheckAndUpdateValues();
		// With no stored selection the rating widget hides itself.
		Assert.False(rating.gameObject.activeSelf);
		Selection.SetCurrentCar(2);
		Owner.Push<UICarOverviewPanelContext>().OnShowInfoWindowButton();
		Assert.Equal("Kaze", Owner.Get<UICarInfoPanelContext>().windowTitleLabel.text);
		Owner.Push<UIGarageDebugContext>();

		DependencyInjector.Resolve<SaveDataProxy>().Get<CarSelectionSaveData>().lastCarSelectedId = 1;
		rating.CheckAndUpdateValues();
		// Outside the garage state the widget reads the saved car id and shows car 1. Once in the
		// garage state it follows the live selection instead, which is car 2.
		Assert.Equal("Ranger 40", rating.carNameText.text + " " + rating.ratingText.text);
		States.Change<GarageGUIState>();
		rating.CheckAndUpdateValues();
		Assert.Equal("Kaze 55", rating.carNameText.text + " " + rating.ratingText.text);

		var mechanic = Boot.Spawn<MechanicButton>();
		var image = mechanic.gameObject.AddComponent<Image>();
		var button = mechanic.gameObject.AddComponent<Button>();
		button.interactable = false;
		// Null data means no mechanic yet, so the recruit view and sprite are shown.
		mechanic.RedrawButton(null);
		Assert.True(mechanic.recruitData.activeSelf && image.sprite == mechanic.sprBtnRecruit);
		mechanic.RedrawButton(new DB.Meta.NonStatic.CarMechanicData { isFree = true });
		Assert.True(mechanic.freeData.activeSelf && !mechanic.recruitData.activeSelf && button.interactable);
		// Data that is not free shows the speed-up view; the cost call that follows puts its
		// second argument into the speed-up price.
		mechanic.RedrawButton(new DB.Meta.NonStatic.CarMechanicData());
		Assert.True(mechanic.speedupData.activeSelf && image.sprite == mechanic.sprBtnSpeedup);
		mechanic.RedrawCosts(1500, 20);
		Assert.Equal("20", mechanic.speedupCost.text);
	}

	[Fact]
	public void UpgradeStateAnimationsAndCupConditions()
	{
		Boot.Game();
		var go = new GameObject("panel");
		var animator = go.AddComponent<Animator>();
		var animations = go.AddComponent<UpgradeStatePanelAnimations>();
		animations.SetAnimation("Ready");
		animations.SetAnimation("Ready");
		animations.SetAnimation("None");
		animations.SetAnimation("None");
		// A repeated "Ready" trigger is dropped, but "None" fires both times, so repeats are
		// filtered for "Ready" and not for "None".
		Assert.Equal(new[] { "Ready", "None", "None" }, animator.triggers);

		var cup = Boot.Spawn<BoosterPanelCupConditionsBreakdown>();
		cup.LinkToStageMetaAndRank(DependencyInjector.Resolve<BaseModel>().GetById<StageMetaGrom>(2), 2);
		// Stage 2 at rank 2 produces the 50-second limit text.
		Assert.Equal("Stage 2: finish within 50 s", cup.descriptionText.text);
	}
}
