/*
 * Garage panel showing the selected car's name, rating, specs and class icon, with buttons to open
 * an info window, sell the car or go to the garage. On activation it hides itself until
 * CarSelection reports a loaded car. It subscribes to car-info changes, current-car changes and
 * the garage-entered event, then asks CarSelection to push current info if possible. Selling shows
 * a confirmation containing the price; confirming marks the car unpurchased, resets its upgrades
 * and credits the price.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DI;
using DynamicModels;
using UI.Context;
using DB.Meta;
using Utils.CustomEvents;

public class UICarOverviewPanelContext : BaseContext {

    public Utils.UI.SmallComponents.CarSpecsWindow carSpecsWindow;
    [Space(15)]
    public TextMeshProUGUI currentCarNameText;
    public TextMeshProUGUI carRatingText;
    public GameObject commonContents;
    [Space(15)]
    public Image carClass;
    [Space(5)]
    public Sprite carClassJP;
    public Sprite carClassMuscle;
    public Sprite carClassSUV;
    public Sprite carClassTouring;

    private bool m_isCollapsed;

    [Dependency]
    private MoneyManager m_moneyManager;
    [Dependency]
    private DB.BaseModel m_model;
    [Dependency]
    private CarUpgradeService m_carUpgradeService;

    private CarSelection m_carSelection;

    public override void OnActivate() {
        base.OnActivate();
        
        m_carSelection = DynamicModelManager.Get<CarSelection>();
        if (!m_carSelection.isCarLoaded){
            // The load callback is assigned rather than added, so it replaces any earlier
            // callback; it reactivates this object once the car has loaded.
            m_carSelection.OnLoadCarEvent = () => {gameObject.SetActive(true);};
            gameObject.SetActive(false);
        }

        m_carSelection.CarInfoChangedEvent += OnCarInfoChanged;
        m_carSelection.OnCurrentCarChanged += OnCarChanged;
        m_carSelection.ForcePushInfoIfPossible();
        // commonContents is visible only while a car is selected.
        if (m_carSelection.currentCarId == null) {
            commonContents.SetActive(false);
        } else {
            commonContents.SetActive(true);
        }

        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GarageEnteredEvent>.EventHappened += OnGarageEntered;
    }

    public override void OnDeactivate() {
        base.OnDeactivate();
        m_carSelection.CarInfoChangedEvent -= OnCarInfoChanged;
        m_carSelection.OnCurrentCarChanged -= OnCarChanged;
        // Clears the load callback set in OnActivate, so it cannot reactivate this object after
        // deactivation.
        m_carSelection.OnLoadCarEvent = null;
        m_carSelection = null;

        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GarageEnteredEvent>.EventHappened -= OnGarageEntered;
    }

    private void OnCarChanged(int? carId) {
        // Only hides the contents on deselection. They are shown again when OnCarInfoChanged runs.
        if (carId == null) {
            commonContents.SetActive(false);
        }
    }

    // UI Events

    public void OnCollapseButton() {
        m_isCollapsed = !m_isCollapsed;
    }

    public void OnShowInfoWindowButton() {
        var childInfoPanelContext = owner.Push<UICarInfoPanelContext>();
        childInfoPanelContext.BringForwardByDepth();
        // The info window takes whatever name text was last written by OnCarInfoChanged.
        childInfoPanelContext.SetLabelText(this.currentCarNameText.text);
    }

    public void OnCarInfoChanged(CarInfoCarrier carInfo) {
        commonContents.SetActive(true);
        currentCarNameText.text = carInfo.carName;
        // The rating is printed with one decimal, for example 4.26 becomes "4.3".
        carRatingText.text = m_carUpgradeService.GetFractionalTotalCarRating(carInfo.carId).ToString("F1");
        FillInfo(carInfo);
    }

    private void FillInfo(CarInfoCarrier carInfo) {
        carSpecsWindow.SetAllValues(carInfo);
        DB.Meta.PlayerCarMetaGrom carMeta = m_model.GetById<DB.Meta.PlayerCarMetaGrom>(carInfo.carId);
        // Each known class has its own sprite, and any other class falls back to the Touring
        // sprite.
        switch (carMeta.carClass)
        {
            case CarClass.JDM:
                carClass.sprite = carClassJP;
                break;
            case CarClass.Muscle:
                carClass.sprite = carClassMuscle;
                break;
            case CarClass.SUV:
                carClass.sprite = carClassSUV;
                break;
            case CarClass.Touring:
                carClass.sprite = carClassTouring;
                break;
            default:
                carClass.sprite = carClassTouring;
                break;
        }
    }

    /// <summary>
    /// The base price is creditsCost when it is positive, otherwise goldCost times
    /// coinsToGoldFactor. Credits costs of installed upgrades under every genuine upgrade name are
    /// added, then the sum is scaled by carSellCostPercent and truncated. For example, goldCost 10,
    /// factor 100 and upgrades costing 200 give 1200, and a factor of 0.5 gives 600. This requires
    /// a selected car.
    /// </summary>
    private int GetSellCost() {
        int currentCarId = m_carSelection.currentCarId.Value;
        var carMeta =  m_model.GetById<PlayerCarMetaGrom>(currentCarId);

	    int sellCost = 0;
        if (carMeta.creditsCost > 0)
        {
            sellCost = carMeta.creditsCost;
        }
        else
        {
            sellCost = carMeta.goldCost * DB.Globals.GlobalParams.instance.general.coinsToGoldFactor;
        }
		foreach (UpgradeName upgradeName in UpgradeMetaGrom.genuineUpgradeNames) {
			var upgradesList = m_carUpgradeService.GetInstalledUpgrades<IUpgrade>(currentCarId, upgradeName);
			for (int iUpgrade = 0; iUpgrade < upgradesList.Count; iUpgrade++) {
				sellCost += upgradesList[iUpgrade].creditsCostInterfaceGetter;
			}
		}
	    sellCost = (int) (sellCost * DB.Globals.GlobalParams.instance.general.carSellCostPercent);
        return sellCost;
    }

    public void OnSellButton() {
        // The price is computed here for the message and computed again in OnSell when the player
        // confirms.
        UIModalWindowContext.ShowFormat(owner, "#ui_sell_car", 
            "#really_sell_car", "#sell", "#ui_cancel",  GetSellCost(), OnSell);
    }

    private void OnSell(){
        // The price must be taken before the upgrades are reset, because GetSellCost sums the
        // installed upgrades.
        int sellCost = GetSellCost();
        int currentCarId = m_carSelection.currentCarId.Value;

        var saveDataProxy = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>();
        var playerCarsSaveData = saveDataProxy.Get<SaveData.PlayerCarsSaveData>();
        playerCarsSaveData.SetCarPurchased(currentCarId, false);
        m_carSelection.SetCurrentCar(currentCarId);        
        m_carSelection.ResetUpgrades();

        m_moneyManager.AddMoney(sellCost, MoneyManager.MoneyIncreasedReason.CarSold);

    }

    public void OnShowGarageButton() {
        States.Change<GarageGUIState>();
    }

    private void OnGarageEntered(GarageEnteredEvent eventData)
    {
    }
}
