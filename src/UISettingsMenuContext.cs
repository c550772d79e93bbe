/// <summary>
/// Settings menu screen whose whole behaviour comes from BaseContext.
/// </summary>
public class UISettingsMenuContext : BaseContext
{
}
