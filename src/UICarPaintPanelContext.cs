/// <summary>
/// Car paint screen whose whole behaviour comes from BaseContext.
/// </summary>
public class UICarPaintPanelContext : BaseContext
{
}
