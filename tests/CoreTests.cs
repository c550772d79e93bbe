/*
 * Boots the game for each xUnit fact and checks how queued notifications and map events reach the
 * player, then how two UI panels fill their texts. Tests reach the shared context owner through
 * the navigation history manager resolved from the injector. They move time on with Boot.Frames
 * between steps, so the asserts see what the queue did over those frames. MapEvent records its
 * priority in a static list on Activate, and each map test clears that list right after booting
 * because it outlives a single test.
 */
using System;
using System.Collections.Generic;
using DI;
using UnityEngine;
using Utils.CustomEvents;
using Xunit;

public class CoreTests
{
	static ContextOwner Owner { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner; } }

	class MapEvent : WorldMapEventBase
	{
		public static readonly List<int> shown = new List<int>();
		readonly bool m_inGarage;

		public MapEvent(bool inGarage = false)
		{
			m_inGarage = inGarage;
			// Grant raises a reward event with this same context type; the first test shows that a
			// reward with another type leaves the next event waiting.
			m_contextType = typeof(MapEvent);
		}

		public override bool CanShowInGarage() { return m_inGarage; }
		public override void Activate() { shown.Add(priority); }
	}

	static void Grant() { GlobalEventSystem.GlobalEventSystem<RewardGrantedEvent>.Raise(new RewardGrantedEvent { contextType = typeof(MapEvent) }); }

	[Fact]
	public void MapEventsShowOneAtATimeLowestPriorityFirst()
	{
		Boot.Game();
		Boot.PastTutorials();
		MapEvent.shown.Clear();
		// Added out of order as 3000, 1000 and 2000; only the lowest, 1000, shows, and the others
		// wait behind it.
		foreach (int priority in new[] { 3000, 1000, 2000 })
			GameNotifications.Add(new MapEvent(), priority);
		Boot.Frames(5);
		Assert.Equal(new[] { 1000 }, MapEvent.shown);
		// A reward for the map context does not release the queue, so 1000 is still the only one
		// shown.
		GlobalEventSystem.GlobalEventSystem<RewardGrantedEvent>.Raise(new RewardGrantedEvent { contextType = typeof(UIMapContext) });
		Boot.Frames(3);
		Assert.Equal(new[] { 1000 }, MapEvent.shown);
		// A reward for MapEvent's own context lets the next, 2000, show, and 3000 is the one left
		// in the event queue.
		Grant();
		Boot.Frames(2.5f);
		Assert.Equal(new[] { 1000, 2000 }, MapEvent.shown);
		Assert.Equal(1, WorldMapState.eventQueue.Count);
	}

	[Fact]
	public void MapEventsWaitForTheMapOrAllowedGarageOnTopAndUnlockedUI()
	{
		Boot.Game();
		Boot.PastTutorials();
		MapEvent.shown.Clear();
		// With a modal open and the UI locked, the event must wait; removing the modal alone is
		// not enough while the lock holds.
		UIModalWindowContext.Show(Owner, "#ui_ok", "#ui_ok", "#ui_ok");
		UI.GameUI.Lock(Owner);
		GameNotifications.Add(new MapEvent(), 1000);
		Boot.Frames(3);
		Owner.UnsafeRemove<UIModalWindowContext>();
		Boot.Frames(3);
		Assert.Empty(MapEvent.shown);
		UI.GameUI.Unlock(Owner);
		// In the garage the 1000 event may not show, and the garage-allowed 2000 event behind it
		// does not jump ahead, so nothing shows.
		States.Change<GarageGUIState>();
		GameNotifications.Add(new MapEvent(true), 2000);
		Boot.Frames(3);
		Assert.Empty(MapEvent.shown);
		States.Change<WorldMapState>();
		Boot.Frames(2.5f);
		Assert.Equal(new[] { 1000 }, MapEvent.shown);
		// After 1000 is rewarded, the 2000 event, allowed in the garage, shows there.
		Grant();
		States.Change<GarageGUIState>();
		Boot.Frames(2.5f);
		Assert.Equal(new[] { 1000, 2000 }, MapEvent.shown);
	}

	[Fact]
	public void NotificationsAreDroppedWhileAContainerOpeningWaits()
	{
		Boot.Game();
		// While a container opening waits in the queue, a new notification is dropped rather than
		// queued behind it.
		GameNotifications.Add(new ContainerUtils.ContainerOpeningEvent("container_1"), GameNotifications.PRIORITY_CONTAINER);
		GameNotifications.Add(new MapEvent(), GameNotifications.PRIORITY_LEVELUP);
		Assert.False(GameNotifications.HasAny(typeof(MapEvent)));
		// Once the container events are cleared, adds go through again, and Find, FindAll and
		// Remove all work on that one event.
		GameNotifications.ClearAllContainerEvents();
		var mapEvent = new MapEvent();
		GameNotifications.Add(mapEvent, GameNotifications.PRIORITY_LEVELUP);
		Assert.Same(mapEvent, GameNotifications.Find(e => e.priority == GameNotifications.PRIORITY_LEVELUP));
		Assert.Single(GameNotifications.FindAll(e => true));
		GameNotifications.Remove(mapEvent);
		Assert.False(GameNotifications.HasAny(e => true));
	}

	[Fact]
	public void WhatsNewShowsVersionAndOneBulletPerPart()
	{
		Boot.Game();
		var banner = Owner.Push<UIWhatsNewBannerContext>();
		// The asserts read the banner from the first push, after a second push of the same
		// context.
		Owner.Push<UIWhatsNewBannerContext>();
		Assert.Equal("What's new in version " + Application.version, banner.versionTitle.text);
		var bullets = banner.content.GetComponentsInChildren<UI.SmallComponents.WhatsNewBullet>();
		Assert.Equal(new[] { "New special races", "Car drawings and parts", "Boss rewards" }, Array.ConvertAll(bullets, b => b.info.text));
	}

	[Fact]
	public void MonologueShowsLocalisedCharacterName()
	{
		Boot.Game();
		var monologue = Owner.Push<UIMonologuePanelContext>();
		// Both text arguments are localisation keys: the name key shows as OK and the message key
		// as Yes.
		monologue.SetData(1, null, "#ui_ok", "#ui_yes");
		Assert.Equal("OK", monologue.characterName.text);
		Assert.Equal("Yes", monologue.messageText.text);
	}
}
