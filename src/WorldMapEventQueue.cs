/*
 * Holds pending events sorted by ascending priority and runs at most one of them at a time. A
 * coroutine started in the constructor wakes at the end of a frame about every two real seconds.
 * If the world map or the garage is current, its expected top context is shown and the UI is not
 * locked, it pops the head event and executes it with zero delay. The running event stays in
 * m_currentEvent until its CompletedEvent fires, and no other event is dispatched until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DI;
using UnityEngine;
using Utils;

public class WorldMapEventQueue
{
	readonly List<IWorldMapEvent> m_events = new List<IWorldMapEvent>();
	/// <summary>
	/// While this is non-null, GetCurrentState returns Invalid and dispatch pauses.
	/// </summary>
	IWorldMapEvent m_currentEvent = null;
	NavigationHistoryManager m_navigationHistoryManager;

	public WorldMapEventQueue()
	{
		m_navigationHistoryManager = DependencyInjector.Resolve<NavigationHistoryManager>();
		TimeController.RunCoroutine(ExecuteEventCoroutine());
	}

	public int Count {get {return m_events.Count; }}

	/// <summary>
	/// Cleanup only clears the pending events and leaves m_currentEvent as it is.
	/// </summary>
	public void Cleanup()
	{
		foreach(var e in m_events)
		{
			e.CompletedEvent -= OnEventCompleted;
		}
		m_events.Clear();
	}

	void UpdateState()
	{
		// First we clean completed events
		m_events.RemoveAll(mapEvent => mapEvent.completed);
		// Then we sort the queue by priority
		m_events.Sort((IWorldMapEvent e1, IWorldMapEvent e2) => e1.priority - e2.priority);
	}

	public void Remove(IWorldMapEvent mapEvent, bool updateState = true)
	{
		// The running event is no longer in m_events, so this line is what detaches its handler.
		mapEvent.CompletedEvent -= OnEventCompleted;

		m_events.RemoveAll(e => 
		{
			if(e == mapEvent)
			{
				e.CompletedEvent -= OnEventCompleted;
				return true;
			}
			
			return false;
		});

		if(updateState)
		{
			UpdateState();
		}
	}

	public void Add(IWorldMapEvent mapEvent)
	{
		mapEvent.CompletedEvent += OnEventCompleted;

		m_events.Add(mapEvent);
		UpdateState();
	}

	public void ClearAll(Type typeToClear)
	{
		List<IWorldMapEvent> toRemove = m_events.FindAll(e => e.GetType() == typeToClear);
		foreach(var mapEvent in toRemove)
		{
			Remove(mapEvent, true);
		}

		UpdateState();
	}

	private enum CurState {Invalid, WorldMap, Garage}

	/// <summary>
	/// Invalid means do not dispatch: an event is running, the UI is locked, another state is
	/// current, or the top context does not match.
	/// </summary>
	CurState GetCurrentState()
	{
		if(m_currentEvent != null)
		{
			return CurState.Invalid;
		}

		if(UI.GameUI.isLocked)
		{
			return CurState.Invalid;
		}

		CurState curState = CurState.Invalid;

		if(States.IsCurrent<WorldMapState>())
		{
			curState = CurState.WorldMap;
		}
		else if(States.IsCurrent<GarageGUIState>())
		{
			curState = CurState.Garage;
		}

		if(!CheckTopContext(curState))
		{
			curState = CurState.Invalid;
		}

		return curState;
	}

	bool CheckTopContext(CurState curState)
	{
		if(curState == CurState.Invalid)
			return false;

		BaseContext baseContext = m_navigationHistoryManager.contextOwner.GetTopContextItem();
		if(curState == CurState.WorldMap)
		{
			return baseContext is UIMapContext;
		} 
		else if(curState == CurState.Garage)
		{
			return baseContext is UITopGarageRowContext;
		}

		return false;
	}

	IEnumerator ExecuteEventCoroutine()
	{
		// The first yield skips one frame after construction.
		yield return null;
		while(true)
		{
			// Wait till the state becomes correct
			yield return new WaitForEndOfFrame();
			ExecuteEvent();
			// The realtime wait ignores Time.timeScale.
			yield return new WaitForSecondsRealtime(2);
		}
	}

	private void ExecuteEvent()
	{
		CurState curState = GetCurrentState();
		if(curState != CurState.Invalid && m_events.Count > 0)
		{
			// If the head event cannot show in the garage, nothing is dispatched, even when a
			// later event could show there.
			if(curState == CurState.Garage && !m_events[0].CanShowInGarage())
			{
				
				return;
			}

			// The popped event keeps its CompletedEvent subscription so that OnEventCompleted can
			// clear m_currentEvent.
			m_currentEvent = m_events.PopAt(0);
			m_currentEvent.Execute(0);
		}
	}

	private void OnEventCompleted(IWorldMapEvent ev)
	{
		// Completions from events that are not current are ignored here, and UpdateState removes
		// those events on the next change.
		if(m_currentEvent == ev)
		{
			Remove(m_currentEvent);
			m_currentEvent = null;
		}
	}

	public bool HasAny(Predicate<IWorldMapEvent> match)
	{
		for(int i = 0; i < m_events.Count; ++i)
		{
			if(match(m_events[i]))
			{
				return true;
			}
		}

		return false;
	}

	public IWorldMapEvent Find(Predicate<IWorldMapEvent> match)
	{
		for(int i = 0; i < m_events.Count; ++i)
		{
			if(match(m_events[i]))
			{
				return m_events[i];
			}
		}

		return null ;
	}

	public List<IWorldMapEvent> FindAll(Predicate<IWorldMapEvent> match)
	{
		List<IWorldMapEvent> result = new List<IWorldMapEvent>();

		for(int i = 0; i < m_events.Count; ++i)
		{
			if(match(m_events[i]))
			{
				result.Add(m_events[i]);
			}
		}

		return result;
	}
}
