using System;
using DB;
using DB.Meta;
using DI;
using UnityEngine;

namespace DynamicModels
{
	/// <summary>
	/// The car shown in the garage: its id, its loaded instance and its info.
	/// </summary>
	public class CarSelection : DynamicModel
	{
		public int? currentCarId { get; private set; }
		public GameObject currentCarInstance { get; private set; }
		public CarInfoCarrier currentCarInfo { get; private set; }
		public bool isCarLoaded { get { return currentCarInstance != null; } }

		public Action OnLoadCarEvent;
		public Action<CarInfoCarrier> CarInfoChangedEvent;
		public Action<int?> OnCurrentCarChanged;

		/// <summary>
		/// The garage opens with this car.
		/// </summary>
		public static void PreferStartWithCar(int carId)
		{
			DynamicModelManager.Get<CarSelection>().SetCurrentCar(carId);
		}

		public void ForcePushInfoIfPossible()
		{
			if (currentCarInfo != null)
			{
				CarInfoChangedEvent.Call(currentCarInfo);
			}
		}

		/// <summary>
		/// Loads the car in its bought colour, or else its default one, and pushes its info.
		/// </summary>
		public void SetCurrentCar(int carId)
		{
			UnityEngine.Object.Destroy(currentCarInstance);
			currentCarId = carId;
			OnCurrentCarChanged.Call(carId);

			var model = DependencyInjector.Resolve<BaseModel>();
			var carMeta = model.GetById<PlayerCarMetaGrom>(carId);
			currentCarInstance = new GameObject(carMeta.name);
			var settings = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.PlayerCarsSaveData>().GetSettingsForCar(carId);
			currentCarInstance.AddComponent<CustomizeCar>().SetCarColor(settings.customColor ?? model.GetById<CarColorMetaGrom>(carMeta.defaultColorId));
			currentCarInfo = new CarInfoCarrier { carId = carId, carName = carMeta.name, maxSpeed = carMeta.maxSpeed, acceleration = carMeta.acceleration };

			OnLoadCarEvent.Call();
			ForcePushInfoIfPossible();
		}

		public void ResetUpgrades()
		{
			DependencyInjector.Resolve<CarUpgradeService>().UninstallAllUpgradeForCar(currentCarId.Value, true);
			ForcePushInfoIfPossible();
		}
	}
}
