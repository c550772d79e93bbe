/// <summary>
/// Empty panel screen whose whole behaviour comes from BaseContext.
/// </summary>
public class UIEmptyPanelContext : BaseContext
{
}
