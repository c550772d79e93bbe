/*
 * Contract through which the world-map queue prioritizes, runs, cancels and tracks completion of
 * events.
 */
using System;

public interface IWorldMapEvent
{
	event Action<IWorldMapEvent> CompletedEvent;
	int priority {get;set; }
	float delay { get; }
	bool completed{ get; }

	void Execute(float delay);
	void Cancel();
	
	/// <summary>
	/// The queue checks this for its head event when the garage is the current screen.
	/// </summary>
	bool CanShowInGarage();
}
