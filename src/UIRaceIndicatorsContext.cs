/// <summary>
/// The race HUD screen carrying the speed, gear and nitro indicators.
/// </summary>
public class UIRaceIndicatorsContext : BaseContext
{
}
