using System;

/// <summary>
/// Navigation over the ContextOwner: stack actions and the back key.
/// </summary>
public class NavigationHistoryManager
{
	public ContextOwner contextOwner;

	public event Action PreBackEvent;

	public void AddAndExecuteStackActionToCurrentState(Action<ContextOwner> action)
	{
		action(contextOwner);
	}

	/// <summary>
	/// The back key: listeners hear it first, then the context on top handles it.
	/// </summary>
	public void Back()
	{
		PreBackEvent.Call();
		BaseContext top = contextOwner.GetTopContextItem();
		if (top != null)
		{
			top.OnEscape();
		}
	}
}
