using UI.Context;

/// <summary>
/// Announces a car the player has just got.
/// </summary>
public class UICarGettingContext : BaseContext
{
	public RewardCarItem carItem;

	public override ContextPreferredOrder preferredDisplayOrder { get { return ContextPreferredOrder.ModalWindow; } }

	public void Link(ContextOwner owner, int carId)
	{
		carItem.SetId(carId);
	}
}
