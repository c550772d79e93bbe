using DI;

/// <summary>
/// A state of the game, entered and left through States.Change. Each state shows its own screens:
/// leaving one closes every screen.
/// </summary>
public class BaseState
{
	public virtual void Enter()
	{
	}

	public virtual void Exit()
	{
		ContextOwner owner = DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner;
		while (owner.GetTopContextItem() != null)
		{
			owner.Pop();
		}
	}
}
