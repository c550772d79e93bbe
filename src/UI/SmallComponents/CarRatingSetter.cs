/*
 * Shows a car's name and rounded rating. It hides itself when there is no car selection, no
 * upgrade service or no current car id. In the garage state it reads the car shown in the garage.
 * In any other state it reads the last selected car id from save data instead.
 */
using DI;
using DynamicModels;
using SaveData;
using TMPro;
using UnityEngine;

namespace UI.SmallComponents
{
    public class CarRatingSetter : MonoBehaviour
    {
        public TextMeshProUGUI ratingText;
        public TextMeshProUGUI carNameText;

        public void CheckAndUpdateValues()
        {
            CarSelection carSelection = DynamicModelManager.Get<CarSelection>();
            CarUpgradeService carUpgradeService = DependencyInjector.Resolve<CarUpgradeService>();

            if (carUpgradeService == null ||
                carSelection == null ||
                carSelection.currentCarId.HasValue == false
                )
            {
                // Hides its own GameObject, so showing it again depends on a later call to this
                // method from another component.
                gameObject.SetActive(false);
                return;
            }
            else
            {
                gameObject.SetActive(true);
            }


            if (States.current is GarageGUIState)
            {
                //Set rating and name from the current garage car
                SetupUsingCurrentGarageCar(carSelection, carUpgradeService);
            }
            else
            {
                //Set rating and name from the selected car in the preparation panel
                SetupUsingSelectedCar(carUpgradeService);
            }
        }

        void SetRatingTextByCarId(CarUpgradeService carUpgradeService, int carId)
        {
            float rating = carUpgradeService.GetFractionalTotalCarRating(carId);
            // Format "F0" rounds to a whole number, so a rating of 72.6 shows as "73".
            ratingText.text = rating.ToString("F0");
        }

        void SetupUsingSelectedCar(CarUpgradeService carUpgradeService)
        {
            var saveDataManager = DependencyInjector.Resolve<SaveDataProxy>();
            CarSelectionSaveData carSelection = saveDataManager.Get<CarSelectionSaveData>();
            // Outside the garage the saved id is used, and it can differ from the garage's current
            // car.
            int carSelectionId = carSelection.lastCarSelectedId;

            var model = DependencyInjector.Resolve<DB.BaseModel>();
            var carMeta = model.GetById<DB.Meta.PlayerCarMetaGrom>(carSelectionId);

            carNameText.text = carMeta.name;

            SetRatingTextByCarId(carUpgradeService, carSelectionId);
        }

        void SetupUsingCurrentGarageCar(CarSelection carSelection, CarUpgradeService carUpgradeService)
        {
            SetRatingTextByCarId(carUpgradeService, carSelection.currentCarId.Value);

            carNameText.text = carSelection.currentCarInfo.carName;
        }
    }

}
