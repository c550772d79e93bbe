/// <summary>
/// A state of the game, entered and left through States.Change.
/// </summary>
public class BaseState
{
	public virtual void Enter()
	{
	}

	public virtual void Exit()
	{
	}
}
