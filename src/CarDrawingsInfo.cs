/// <summary>
/// Holds one car's held and required drawing counts, plus checks based on them.
/// </summary>
public class CarDrawingsInfo
{
	public int current;
	public int max;

	public bool IsForDrawings()
	{
		return max > 0;
	}

	public bool IsCollected()
	{
		return current >= max;
	}

	public int RemainedCount()
	{
		return max - current;
	}
}
