/*
 * Static front end to the shared world-map event queue in WorldMapState.eventQueue. Add stamps the
 * given priority on an event and enqueues it, and the other methods pass their calls straight to
 * the queue. Add drops null events, and it drops every event while any container-opening event is
 * still queued. The queue runs lower priority values first, so PRIORITY_CONTAINER (1000) runs
 * ahead of PRIORITY_UPGRADE (5000).
 */
using System;
using System.Collections.Generic;
using Utils.Timers;

public class GameNotifications
{

	public const int PRIORITY_CONTAINER = 					1000;
	public const int PRIORITY_BOSS_REWARD = 				2000;
	public const int PRIORITY_LEVELUP = 					3000;
	public const int PRIORITY_VIP = 						4000;
	public const int PRIORITY_UPGRADE = 					5000;

	public static void Add(WorldMapEventBase mapEvent, int priority)
	{
		if(mapEvent == null)
			return;
		
		// This check also drops a second container-opening event, so at most one container event
		// is added through here at a time.
		if(HasAny(typeof(ContainerUtils.ContainerOpeningEvent)))
		{
			return;
		}
	
		WorldMapEventQueue queue = WorldMapState.eventQueue;
		// The priority must be set before queue.Add, because Add sorts the list right away.
		mapEvent.priority = priority;
		queue.Add(mapEvent);
	}

	public static void Remove(WorldMapEventBase mapEvent)
	{
		WorldMapState.eventQueue.Remove(mapEvent);
	}

	public static void ClearAllContainerEvents () 
	{
		WorldMapState.eventQueue.ClearAll(typeof(ContainerUtils.ContainerOpeningEvent));
	}

	public static bool HasAny(Type type)
	{
		return WorldMapState.eventQueue.HasAny(e => e.GetType() == type);
	}

	public static bool HasAny(Predicate<IWorldMapEvent> match)
	{
		return WorldMapState.eventQueue.HasAny(match);
	}

	public static IWorldMapEvent Find(Predicate<IWorldMapEvent> match)
	{
		return WorldMapState.eventQueue.Find(match);
	}

	public static List<IWorldMapEvent> FindAll(Predicate<IWorldMapEvent> match)
	{
		return WorldMapState.eventQueue.FindAll(match);
	}
}
