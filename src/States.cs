using System;
using System.Collections.Generic;

/// <summary>
/// The game's state machine: one instance per state type, one current state.
/// </summary>
public static class States
{
	static readonly Dictionary<Type, BaseState> s_states = new Dictionary<Type, BaseState>();

	public static BaseState current { get; private set; }

	public static event Action<BaseState> onEnterToNewState;

	/// <summary>
	/// Starts the machine afresh: no states made, no current state, no listeners.
	/// </summary>
	public static void Init()
	{
		s_states.Clear();
		current = null;
		onEnterToNewState = null;
	}

	public static T State<T>() where T : BaseState, new()
	{
		BaseState state;
		if (!s_states.TryGetValue(typeof(T), out state))
		{
			state = new T();
			s_states[typeof(T)] = state;
		}
		return (T)state;
	}

	public static void Change<T>() where T : BaseState, new()
	{
		if (current != null)
		{
			current.Exit();
		}
		current = State<T>();
		current.Enter();
		onEnterToNewState.Call(current);
	}

	public static bool IsCurrent<T>() where T : BaseState
	{
		return current is T;
	}
}
