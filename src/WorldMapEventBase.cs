/*
 * Base class for queued world-map events. Execute cancels any earlier run, subscribes to
 * RewardGrantedEvent and schedules Activate through TimeController. When a reward arrives whose
 * contextType equals m_contextType, Granted runs one frame later, unsubscribes and calls
 * Completed, which raises CompletedEvent so the queue can drop the event. Nothing in this class
 * assigns m_contextType.
 */
using System;
using DI;
using UnityEngine;
using Utils.CustomEvents;
using Utils.Timers;

public class WorldMapEventBase: IWorldMapEvent
{
	protected int m_priority;
	protected float m_delay;
	protected bool m_completed = false;
	protected Type m_contextType;
	NavigationHistoryManager m_history;
	Coroutine m_coroutine;
	public event Action<IWorldMapEvent> CompletedEvent;

	protected WorldMapEventBase() 
	{
		m_history = DI.DependencyInjector.Resolve<NavigationHistoryManager>();
	}

	/// <summary>
	/// A delay of 0 or less counts as instant, so Activate runs on the next frame instead of
	/// synchronously.
	/// </summary>
	public bool instant {get {return m_delay <= 0; }}

	public virtual int priority { 
		get {return m_priority; }
		set { m_priority = value; }
  	}
	public virtual float delay {get {return m_delay; }}
	public virtual bool completed {get {return m_completed; }}

	protected ContextOwner contextOwner {get {return m_history.contextOwner; }}

	public virtual bool CanShowInGarage()
	{
		return false;
	}
	
	public virtual void Execute(float delay)
	{
		// Cancel runs first so that calling Execute again does not add a second subscription or
		// leave an earlier coroutine running.
		Cancel();
		m_delay = delay;
		// Subscribed on every Execute; Granted and Cancel remove it.
		GlobalEventSystem.GlobalEventSystem<RewardGrantedEvent>.EventHappened += OnRewardGranted;
		m_coroutine = TimeController.RunCoroutine(instant ? CoroutineUtilities.CallOnNextFrame(Activate) : CoroutineUtilities.CallAfterSeconds(delay, Activate));
	}


	public virtual void Cancel()
	{
		GlobalEventSystem.GlobalEventSystem<RewardGrantedEvent>.EventHappened -= OnRewardGranted;
		if(m_coroutine != null)
		{
			TimeController.EndCoroutine(m_coroutine);
			m_coroutine = null;
		}
	}

	public virtual void Activate()
	{
	}

	protected virtual void Completed()
	{
		m_completed = true;
		// Completed sets m_completed before raising the event, so UpdateState's completed filter
		// also removes this event.
		CompletedEvent.Call(this);
	}

	private void OnRewardGranted(RewardGrantedEvent ev)
	{
		if(ev.contextType == m_contextType)
		{
			// Granted is deferred by one frame, so completion happens after the grant handlers
			// have finished.
			TimeController.RunCoroutine(CoroutineUtilities.CallOnNextFrame(Granted));
		}
	}

	private void Granted()
	{
		GlobalEventSystem.GlobalEventSystem<RewardGrantedEvent>.EventHappened -= OnRewardGranted;
		Completed();

	}
}
