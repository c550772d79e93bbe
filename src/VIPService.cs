using SaveData;

/// <summary>
/// The player's VIP level, its time left and the VIP score, kept in VIPSaveData.
/// </summary>
public class VIPService
{
	readonly VIPSaveData m_data;

	public VIPService(SaveDataProxy saveDataProxy)
	{
		m_data = saveDataProxy.Get<VIPSaveData>();
	}

	public int vipLevel => m_data.level;
	public long vipSecondsLeft => m_data.secondsLeft;

	public int vipScore
	{
		get { return m_data.score; }
		set { m_data.Set(m_data.level, m_data.secondsLeft, value); }
	}

	/// <summary>
	/// Adds levels; unless permanent, they last the given seconds more.
	/// </summary>
	public void AddVIPLevel(int levels, bool permanent, long seconds, bool present)
	{
		m_data.Set(m_data.level + levels, permanent ? m_data.secondsLeft : m_data.secondsLeft + seconds, m_data.score);
	}
}
