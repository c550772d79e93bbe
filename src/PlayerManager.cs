using System;
using DB;
using DB.Meta;
using SaveData;
using UnityEngine;

/// <summary>
/// The player's level, kept in ExperienceSaveData: it rises while the experience reaches the
/// threshold of the next level's record.
/// </summary>
public class PlayerManager
{
	const int MIN_LEVEL = 1;

	public event Action<int> PlayerLevelChangedEvent;

	readonly ExperienceSaveData m_data;
	readonly BaseModel m_model;

	public PlayerManager(SaveDataProxy saveDataProxy, BaseModel model)
	{
		m_data = saveDataProxy.Get<ExperienceSaveData>();
		m_model = model;
	}

	public int GetMinPlayerLevel()
	{
		return MIN_LEVEL;
	}

	public int GetCurrentLevel()
	{
		return Mathf.Max(MIN_LEVEL, m_data.level);
	}

	public void AddExperience(int value)
	{
		var oldLevel = GetCurrentLevel();
		var level = oldLevel;
		var experience = m_data.experience + value;
		PlayerLevelUpDropMetaGrom next;
		while ((next = m_model.GetById<PlayerLevelUpDropMetaGrom>(level + 1)) != null && experience >= next.experience)
		{
			level++;
		}

		m_data.SetExperience(experience, level);
		if (level != oldLevel)
		{
			PlayerLevelChangedEvent.Call(level);
		}
	}
}
