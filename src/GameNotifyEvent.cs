using System.Collections;
using DI;
using SaveData;
using UnityEngine;

/// <summary>
/// A game event shown as a world map pop-up; it is done once the window it shows closes. Its state
/// is kept in a GameEventSaveData block until then.
/// </summary>
public class GameNotifyEvent : WorldMapEventBase
{
	public enum State
	{
		WorldMap,
		Garage
	}

	GameObject m_doneShowTarget;

	protected void InnerInit()
	{
		m_priority = GetPriority();
	}

	public virtual bool IsCanShowNow(State curState)
	{
		return curState == State.WorldMap;
	}

	public override bool CanShowInGarage()
	{
		return IsCanShowNow(State.Garage);
	}

	public virtual int GetPriority()
	{
		return m_priority;
	}

	public virtual GameEventSaveData GetSaveData()
	{
		return new GameEventSaveData { eventType = GetType().FullName };
	}

	public virtual bool RestoreFromData(GameEventSaveData dataBlock)
	{
		return true;
	}

	/// <summary>
	/// Shows the event; false when there is nothing to show.
	/// </summary>
	public virtual bool StartShow()
	{
		return false;
	}

	public override void Activate()
	{
		if (StartShow())
		{
			TimeController.RunCoroutine(WaitDoneShow());
		}
		else
		{
			Completed();
		}
	}

	protected void SetDoneShowTargetGameObject(GameObject target)
	{
		m_doneShowTarget = target;
	}

	IEnumerator WaitDoneShow()
	{
		while (m_doneShowTarget != null && m_doneShowTarget.activeInHierarchy)
		{
			yield return null;
		}
		Completed();
	}

	protected ContextOwner CurrentContextOwner()
	{
		return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner;
	}
}
