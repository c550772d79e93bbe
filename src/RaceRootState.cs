/// <summary>
/// A state type that adds nothing to BaseState.
/// </summary>
public class RaceRootState : BaseState
{
}
