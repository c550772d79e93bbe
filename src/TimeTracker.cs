using System;
using System.Collections.Generic;
using SaveData;
using UnityEngine;

/// <summary>
/// Named countdown timers kept in save data, so they run on across a restart of the game.
/// </summary>
[Serializable]
public class TimeTracker : ISaveData
{
	public event Action<ISaveData> DataInvalidatedEvent;

	/// <summary>
	/// End time of each timer in seconds since 1970 (UTC).
	/// </summary>
	public Dictionary<string, double> timers = new Dictionary<string, double>();

	double m_startTime = (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds - Time.realtimeSinceStartup;

	double now { get { return m_startTime + Time.realtimeSinceStartup; } }

	public void StartTimer(string timerName, float seconds)
	{
		timers[timerName] = now + seconds;
		DataInvalidatedEvent?.Invoke(this);
	}

	/// <summary>
	/// Seconds left, 0 when the timer ran out or does not exist.
	/// </summary>
	public float GetTimeLeft(string timerName)
	{
		double end;
		return timers.TryGetValue(timerName, out end) ? Mathf.Max(0, (float)(end - now)) : 0;
	}

	public void RemoveTimer(string timerName)
	{
		if (timers.Remove(timerName)) DataInvalidatedEvent?.Invoke(this);
	}

	/// <summary>
	/// Keeps only the timers whose name the filter accepts.
	/// </summary>
	public void FilterByName(Predicate<string> filter)
	{
		List<string> names = new List<string>(timers.Keys);
		names.RemoveAll(filter);
		names.ForEach(RemoveTimer);
	}
}
