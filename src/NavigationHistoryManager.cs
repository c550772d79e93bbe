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
	/// The back key: a tutorial highlight is closed, listeners hear it, then the context on top
	/// handles it.
	/// </summary>
	public void Back()
	{
		Utils.TutorHighlightUtils.ForceCloseTutorFade(contextOwner);
		PreBackEvent.Call();
		BaseContext top = contextOwner.GetTopContextItem();
		if (top != null)
		{
			top.OnEscape();
		}
	}
}
