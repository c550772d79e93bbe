using DB.Meta;

/// <summary>
/// An upgrade the car service is working on.
/// </summary>
public class CarServiceUpgradeInfo
{
	public int carId;
	public IUpgrade upgrade;
}
