/*
 * Entering the world map pushes UIMapContext on the navigation owner, then links the container,
 * level-up and special race managers to that owner.
 */
using DI;

/// <summary>
/// The world map: shows UIMapContext and owns the queue of map pop-ups.
/// </summary>
public class WorldMapState : BaseState
{
	public static WorldMapEventQueue eventQueue { get; private set; }

	public WorldMapState()
	{
		// Each construction replaces the shared static queue.
		eventQueue = new WorldMapEventQueue();
	}

	public override void Enter()
	{
		ContextOwner owner = DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner;
		owner.Push<UIMapContext>();
		DependencyInjector.Resolve<ContainerStorage>().Link(owner);
		DependencyInjector.Resolve<PlayerLevelUpManager>().Link(owner);
		DependencyInjector.Resolve<SpecialRaces.XRaces.XRace>().Link(owner);
		DependencyInjector.Resolve<SpecialRaces.MonoRaces.MonoRace>().Link(owner);
		DependencyInjector.Resolve<SpecialRaces.RandomRaces.RandomRace>().Link(owner);
	}
}
