using DI;
using Utils.CustomEvents;

/// <summary>
/// The garage: shows UITopGarageRowContext.
/// </summary>
public class GarageGUIState : BaseState
{
	public override void Enter()
	{
		DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner.Push<UITopGarageRowContext>();
		GlobalEventSystem.GlobalEventSystem<GarageEnteredEvent>.Raise(new GarageEnteredEvent());
	}
}
