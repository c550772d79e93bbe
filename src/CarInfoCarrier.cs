/// <summary>
/// What the garage panels show of the selected car.
/// </summary>
public class CarInfoCarrier
{
	public int carId;
	public string carName;
	public int maxSpeed;
	public float acceleration;
}
