using DI;
using DynamicModels;
using SaveData;
using Utils.CustomEvents;

/// <summary>
/// The garage: shows the car view (UIBottomGarageRowContext, with the top row), with the player's
/// first car unless a car is shown already.
/// </summary>
public class GarageGUIState : BaseState
{
	public override void Enter()
	{
		CarSelection carSelection = DynamicModelManager.Get<CarSelection>();
		if (!carSelection.currentCarId.HasValue)
		{
			carSelection.SetCurrentCar(DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>().purchasedCarIds[0]);
		}
		DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner.Push<UIBottomGarageRowContext>();
		GlobalEventSystem.GlobalEventSystem<GarageEnteredEvent>.Raise(new GarageEnteredEvent());
	}
}
