using DB;
using DB.Meta;
using SaveData;
using UI.Helpers.Wrappers;
using UI.SmallComponents;
using UnityEngine.UI;
using Utils.UI;

/// <summary>
/// Lists the player's cars for a race stage; picking one makes it the selected car.
/// </summary>
public class UIBaseRaceCarSelectionPanelContext : BaseContext
{
	public CarHardcodedImage carTemplate;

	protected IRaceMetaWrapper m_stageMeta;

	TemplatePool<CarHardcodedImage> m_carTemplates;

	void Awake()
	{
		m_carTemplates = new TemplatePool<CarHardcodedImage>(carTemplate);
	}

	public void LinkToStage(IRaceMetaWrapper stageMeta)
	{
		m_stageMeta = stageMeta;
		UpdateCars();
	}

	public virtual void OnSelectCarAndRide(PlayerCarMetaGrom car)
	{
		DI.DependencyInjector.Resolve<SaveDataProxy>().Get<CarSelectionSaveData>().lastCarSelectedId = car.id;
	}

	protected virtual void UpdateCars()
	{
		m_carTemplates.DisableAllAndMarkAsReusable();
	}

	/// <summary>
	/// Adds the owned cars whose rating reaches the required one.
	/// </summary>
	protected void FillCars(int requiredRating)
	{
		CarUpgradeService upgradeService = DI.DependencyInjector.Resolve<CarUpgradeService>();
		foreach (PlayerCarMetaGrom car in DI.DependencyInjector.Resolve<BaseModel>().QueryAll<PlayerCarMetaGrom>())
		{
			if (!CarServiceManager.IsCarOwned(car.id) || upgradeService.GetFractionalTotalCarRating(car.id) < requiredRating) continue;
			CarHardcodedImage item = m_carTemplates.Get();
			item.Set(car.id);
			Button button = item.GetOrAddComponent<Button>();
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(() => OnSelectCarAndRide(car));
		}
	}
}
