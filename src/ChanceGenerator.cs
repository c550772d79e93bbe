using UnityEngine;

/// <summary>
/// Gives exactly wins successes in every run of attempts tries, in random order.
/// </summary>
public class ChanceGenerator
{
	public int wins;
	public int attempts;

	int m_winsLeft;
	int m_attemptsLeft;

	public void Init(int wins, int attempts)
	{
		this.wins = wins;
		this.attempts = attempts;
		m_attemptsLeft = 0;
	}

	public bool TryChance()
	{
		if (m_attemptsLeft <= 0)
		{
			m_winsLeft = wins;
			m_attemptsLeft = attempts;
		}

		var win = Random.Range(0, m_attemptsLeft) < m_winsLeft;
		m_attemptsLeft--;
		if (win)
		{
			m_winsLeft--;
		}

		return win;
	}
}
