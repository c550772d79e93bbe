namespace Utils.Timers
{
	/// <summary>
	/// Counts frame time and is ready once per interval.
	/// </summary>
	public class RareUpdate
	{
		readonly float m_interval;
		float m_elapsed;
		bool m_neverReady;

		public RareUpdate(float interval)
		{
			m_interval = interval;
		}

		public bool IsReady(float deltaTime)
		{
			m_elapsed += deltaTime;
			if (m_neverReady || m_elapsed < m_interval)
			{
				return false;
			}
			m_elapsed = 0f;
			return true;
		}

		public void SetNeverReady()
		{
			m_neverReady = true;
		}
	}
}
