/// <summary>
/// Car tuning screen whose whole behaviour comes from BaseContext.
/// </summary>
public class UICarTunningPanelContext : BaseContext
{
}
