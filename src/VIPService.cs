/// <summary>
/// The player's VIP level, its time left and the VIP score.
/// </summary>
public class VIPService
{
	public int vipLevel;
	public long vipSecondsLeft;
	public int vipScore;

	/// <summary>
	/// Adds levels; unless permanent, they last the given seconds more.
	/// </summary>
	public void AddVIPLevel(int levels, bool permanent, long seconds, bool present)
	{
		vipLevel += levels;
		if (!permanent)
		{
			vipSecondsLeft += seconds;
		}
	}
}
