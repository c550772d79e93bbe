/*
 * Checks small UI helpers on a freshly booted game: a count badge, indexed toggles, a GameObject
 * pool and objects that survive the race scene load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallComponentsTests
{
	[Fact]
	public void CountBadgeShowsItselfWithTheValue()
	{
		Boot.Game();
		var badge = Boot.Spawn<CountBadge>();
		// The badge is hidden first, so the check proves Set shows its container again.
		badge.SetActive(false);
		badge.Set("7");
		Assert.True(badge.container.activeSelf);
		Assert.Equal("7", badge.countText.text);
	}

	[Fact]
	public void IndexedTogglesReportSwitchOnAndActiveIndex()
	{
		Boot.Game();
		var indexed = new GameObject("toggles").AddComponent<IndexedToggles>();
		var group = indexed.gameObject.AddComponent<ToggleGroup>();
		indexed.toggles = new[] { new GameObject("a").AddComponent<Toggle>(), new GameObject("b").AddComponent<Toggle>() };
		foreach (var toggle in indexed.toggles) toggle.group = group;
		int switched = 0;
		indexed.ToggeSwitchedOnEvent += () => switched++;
		indexed.StartListenToToggles();
		indexed.SetActiveToggleIndex(1);
		// Index 5 is out of range for two toggles. It leaves index 1 active and raises no second
		// switch-on event.
		indexed.SetActiveToggleIndex(5);
		Assert.Equal(1, indexed.GetActiveToggleIndex());
		Assert.Equal(1, switched);
		indexed.StopListenToToggles();
		// After StopListenToToggles, switching raises no event, though the state still changes.
		indexed.SetActiveToggleIndex(0);
		Assert.Equal(1, switched);
		Assert.True(indexed.GetActiveToggleOnOff());
	}

	[Fact]
	public void GOPoolSeedsFromChildGrowsAndDeactivatesSurplus()
	{
		Boot.Game();
		var root = new GameObject("root");
		new GameObject("item").AddComponent<CountBadge>().transform.SetParent(root.transform);
		var pool = new List<CountBadge>();
		var deactivated = new List<CountBadge>();
		// The single child seeds the pool, which grows to three. Asking for one then keeps all
		// three in the list and hands the surplus two, in order, to the deactivate callback.
		GOPool.Allocate(root, ref pool, 3, null, deactivated.Add);
		Assert.Equal(3, root.GetComponentsInChildren<CountBadge>().Length);
		GOPool.Allocate(root, ref pool, 1, null, deactivated.Add);
		Assert.Equal(3, pool.Count);
		Assert.Equal(new[] { pool[1], pool[2] }, deactivated.GetRange(0, 2));
	}

	[Fact]
	public void KeptObjectsOutliveTheRaceSceneLoad()
	{
		var game = Boot.Game();
		var kept = new GameObject("kept", typeof(KeepAlive));
		var sceneObject = new GameObject("scene");
		Boot.CampaignRace(1);
		Assert.True(kept && game && AudioSourcePool.instance);
		// The plain scene object tests false, so the race scene load destroyed it.
		Assert.False(sceneObject);
	}
}
