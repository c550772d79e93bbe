/// <summary>
/// Three device levels: low, medium, high.
/// </summary>
public enum DeviceLevel
{
    Low,
    Medium,
    High
}
