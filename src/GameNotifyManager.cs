/*
 * Rebuilds pending events from save data on construction, queues each one on the world map, drops
 * it when it completes, and rewrites the saved list after every change.
 */
using System;
using System.Collections.Generic;
using DI;
using SaveData;

/// <summary>
/// Queues game events on the world map (WorldMapState.eventQueue) and keeps the pending ones in
/// GameEventSaveData, so a restart shows them again.
/// </summary>
public class GameNotifyManager
{
	public static GameNotifyManager instance { get; private set; }

	readonly List<GameNotifyEvent> m_events = new List<GameNotifyEvent>();
	readonly GameEventSaveData m_saveData;

	public GameNotifyManager()
	{
		instance = this;
		m_saveData = DependencyInjector.Resolve<SaveDataProxy>().Get<GameEventSaveData>();
		// Events whose restore fails are not queued, so the Save below leaves them out of the
		// saved list.
		foreach (GameEventSaveData dataBlock in m_saveData.pendingEvents.ToArray())
		{
			// eventType must resolve through Type.GetType to a type with a parameterless
			// constructor.
			var gameEvent = (GameNotifyEvent)Activator.CreateInstance(Type.GetType(dataBlock.eventType));
			if (gameEvent.RestoreFromData(dataBlock))
			{
				Enqueue(gameEvent);
			}
		}
		Save();
	}

	public void AddGameEvent(GameNotifyEvent gameEvent)
	{
		Enqueue(gameEvent);
		Save();
	}

	void Enqueue(GameNotifyEvent gameEvent)
	{
		m_events.Add(gameEvent);
		gameEvent.CompletedEvent += OnEventCompleted;
		WorldMapState.eventQueue.Add(gameEvent);
	}

	void OnEventCompleted(IWorldMapEvent gameEvent)
	{
		m_events.Remove((GameNotifyEvent)gameEvent);
		Save();
	}

	void Save()
	{
		// The saved list is rebuilt from the live events each time.
		m_saveData.pendingEvents = m_events.ConvertAll(e => e.GetSaveData());
		m_saveData.Save();
	}
}
