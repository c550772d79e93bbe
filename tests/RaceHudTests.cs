/*
 * Tests for the in-race HUD and race-side helpers, most of them starting from campaign stage 1 so
 * the race context, player car and cameras exist. They drive the car's speed, gear, nitro and
 * track position directly and advance time with Boot.Frames to check what the widgets show. They
 * also cover camera drift, the knockout banner tween, clip index bounds in the nitro sound, the
 * five-source audio pool and collider visibility by layer.
 */
using System.Collections.Generic;
using Cameras;
using DB;
using DB.Meta;
using DI;
using DynamicModels;
using GlobalEventSystem;
using PelvaLix;
using UI.SmallComponents.Damage;
using UI.SmallComponents.RacePoints;
using UnityEngine;
using Utils.CustomEvents;
using Xunit;

public class RaceHudTests
{
	/// <summary>Boots the game and races the first campaign stage: the race scene holds the race, the player car, the camera switch.</summary>
	static PlayerCar StartRace()
	{
		Boot.Game();
		Boot.CampaignRace(1);
		return RaceGameCtx.instance.playerCar;
	}

	[Fact]
	public void IndicatorsShowWholeSpeedGearAndBurningNitro()
	{
		var car = StartRace();
		var nitro = car.GetComponent<CarNitro>();
		var hud = Boot.Spawn<RaceIndicatorRenderer>();
		car.baseCar.curSpeedKPH = 99.9f;
		car.baseCar.pelvaLix.gear = 3;
		Boot.Frames(0.1f);
		// The speed is shown as a whole number rounded down, so 99.9 reads "99".
		Assert.Equal("99", hud.speedValueText.text);
		Assert.Equal("3", hud.transmissionGear.text);
		hud.speedValueText.text = "unchanged";
		car.baseCar.curSpeedKPH = 99.2f;
		car.baseCar.pelvaLix.gear = -1;
		Boot.Frames(0.1f);
		// 99.2 has the same whole value as before, so the text is not rewritten, while the gear
		// still updates and -1 reads "R".
		Assert.Equal("unchanged", hud.speedValueText.text);
		Assert.Equal("R", hud.transmissionGear.text);
		car.baseCar.curSpeedKPH = 100f;
		Boot.Frames(0.1f);
		Assert.Equal("100", hud.speedValueText.text);

		nitro.nitroRatio = 0.6f;
		// The fill follows the nitro ratio at once, without waiting for a frame.
		Assert.Equal(0.6f, hud.nitroFill.fillAmount);
		nitro.activated = true;
		Boot.Frames(1f);
		// One second of burning takes 0.6 down to 0.35, a rate of 0.25 per second. Two more
		// seconds would go below zero, so the fill stops at 0 and the nitro switches itself off.
		Assert.Equal(0.35f, hud.nitroFill.fillAmount, 3);
		Boot.Frames(2f);
		Assert.Equal(0f, hud.nitroFill.fillAmount);
		Assert.False(nitro.activated);
	}

	[Fact]
	public void IndicatorsSitOnTheCockpitAnchorsOfTheCockpitCameraOnly()
	{
		var car = StartRace();
		var anchors = Boot.Spawn<HeadsUpDisplayPositionsProvider>();
		anchors.transform.SetParent(car.transform);
		var hud = Boot.Spawn<Race3DIndicatorRenderer>();
		hud.speedIndicator.localPosition = new Vector3(1, 2, 3);
		var countdown = new GameObject("Countdown").AddComponent<StartCountdownCamera>();
		hud.SetCockpitPosition(countdown);
		// The countdown camera is not a cockpit camera, so the indicators stay where they were.
		Assert.NotSame(anchors.speedometerDisplayPosition, hud.speedIndicator.parent);
		var cockpit = new GameObject("Cockpit").AddComponent<CockpitCamera>();
		cockpit.SetTarget(car.baseCar.pelvaLix);
		hud.SetCockpitPosition(cockpit);
		Assert.Same(anchors.speedometerDisplayPosition, hud.speedIndicator.parent);
		Assert.Same(anchors.healthDisplayPosition, hud.healthIndicator.parent);
		// Reparenting onto the anchors also resets the offset that was set to (1, 2, 3).
		Assert.Equal(Vector3.zero, hud.speedIndicator.localPosition);
		hud.EnableViews(false);
		Assert.False(hud.healthIndicator.gameObject.activeSelf);
	}

	[Fact]
	public void RadarPointsAtTheNearestPointAheadAndFadesWhenNoneRemain()
	{
		var position = StartRace().baseCar.positionOnTrack;
		var points = new RacePointsManager(new List<Vector2> { new Vector2(3, 50), new Vector2(-20, 120) });
		DependencyInjector.Register(points);
		var radar = Boot.Spawn<RacePointsRadar>();
		// The car's starting position reads 50 to the first point, with no side arrow showing.
		Assert.Equal("50", radar.distance.text);
		Assert.False(radar.right.activeSelf || radar.left.activeSelf);
		position.pos2dX = -5;
		position.pos2dZ = 37.5f;
		Boot.Frames(0.1f);
		// Moving the car to x -5, z 37.5 shows 13, matching the 12.5 gap along z rounded. The
		// point at x 3 lies to its right, so the right arrow comes on.
		Assert.Equal("13", radar.distance.text);
		Assert.True(radar.right.activeSelf);
		points.Collect(new Vector2(3, 50));
		Boot.Frames(0.1f);
		// With the first point collected, the next one at x -20 is far to the left and turns on
		// the double-left arrow.
		Assert.True(radar.left2x.activeSelf);
		Assert.False(radar.right.activeSelf);
		points.Collect(new Vector2(-20, 120));
		Assert.Equal("0", radar.distance.text);
		Boot.Frames(0.6f);
		// Once the last point is collected the distance reads 0, and the radar fades to zero alpha
		// within 0.6 seconds.
		Assert.Equal(0f, radar.GetComponent<CanvasGroup>().alpha);
	}

	[Fact]
	public void BonusTimeShowsGainsAndLossesInTheirColours()
	{
		StartRace();
		var timer = Boot.Spawn<TrackCountdownTimer>();
		DynamicModelManager.Get<RaceTimer>().AddTime(2.5f);
		// Gains carry a plus sign and one decimal place, and are coloured with the success colour.
		Assert.Equal("+2.5", timer.bonusTime.text);
		Assert.Equal(UIUtils.successColor, timer.bonusTime.color);
		Assert.Equal(UIUtils.successColor, timer.textCopy.color);
		Assert.Equal(new[] { HashIDs.activateTrigger }, timer.textCopyAnimator.triggers);
		DynamicModelManager.Get<RaceTimer>().AddTime(-1f);
		Assert.Equal("-1.0", timer.bonusTime.text);
		Assert.Equal(UIUtils.failColor, timer.textCopy.color);
		DynamicModelManager.Get<RaceTimer>().AddTime(0f);
		Assert.Equal("0.0", timer.bonusTime.text);
		// A zero change is written "0.0" without a sign and coloured as a loss.
		Assert.Equal(UIUtils.failColor, timer.bonusTime.color);
	}

	[Fact]
	public void FastControlsButtonPulsesInTutorialTimeTrialsUntilClicked()
	{
		StartRace();
		var window = DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner.Get<UIRaceWindowContext>();
		var button = window.fastControlsButton;
		// Stage 1 does not show the button; stage 2 shows it and it can be clicked.
		Assert.False(button.gameObject.activeSelf);
		Boot.CampaignRace(2);
		Assert.True(button.button.interactable);
		Boot.Frames(0.6f);
		Assert.InRange(button.image.color.a, 0.9f, 1f);
		Boot.Frames(8f);
		Assert.False(button.button.interactable);
		// About 8.6 seconds in, the button is no longer clickable and fully transparent.
		Assert.Equal(0f, button.image.color.a);
		Boot.Frames(18.5f);
		Assert.False(button.button.interactable);
		Boot.Frames(1.5f);
		// It stays unclickable until 27.1 seconds and is clickable again by 28.6, so the pulse
		// repeats.
		Assert.True(button.button.interactable);
		button.OnClick();
		Assert.True(window.owner.IsActive<UISettingsMenuContext>());
		Boot.CampaignRace(2);
		// After one click the button stays hidden in later stage 2 races.
		Assert.False(button.gameObject.activeSelf);
	}

	[Fact]
	public void CountdownCameraTakesOneViewpointASecondAndDrifts()
	{
		var car = StartRace();
		car.transform.position = new Vector3(0, 0, 100);
		var camera = Boot.Spawn<StartCountdownCamera>();
		camera.offsetPoints = new[] { new Vector3(0, 2, -5), new Vector3(5, 2, 0) };
		camera.SetTarget(car.baseCar.pelvaLix);
		Boot.Frames(0.1f);
		// The first offset (0, 2, -5) from the car at z 100 puts the camera at (0, 2, 95), looking
		// down towards the car.
		Assert.Equal(new Vector3(0, 2, 95), camera.transform.position);
		Assert.True(Vector3.Dot(camera.transform.forward, new Vector3(0, -2, 5).normalized) > 0.999f);
		Boot.Frames(0.5f);
		// Half a second later the camera has drifted about five units from that start.
		Assert.InRange(Vector3.Distance(camera.transform.position, new Vector3(0, 2, 95)), 4.5f, 5.1f);
		Boot.Frames(0.5f);
		// After a full second it switches to the second offset, near (5, 2, 100).
		Assert.InRange(Vector3.Distance(camera.transform.position, new Vector3(5, 2, 100)), 0f, 1.01f);
		var last = camera.transform.position;
		Boot.Frames(1f);
		Assert.InRange(Vector3.Distance(camera.transform.position, last), 7f, 10.1f);
	}

	[Fact]
	public void KnockedOutBannerSlidesInBlinksAndLeaves()
	{
		StartRace();
		var banner = Boot.Spawn<OpponentKnockedOutNotifier>().animator;
		banner.fadeDuration = 0.5f;
		banner.gameObject.SetActive(false);
		GlobalEventSystem<RacerCarKnockedOutEvent>.Raise(new RacerCarKnockedOutEvent { isPlayerCar = true });
		// A player knockout is ignored, so the banner stays hidden.
		Assert.False(banner.gameObject.activeSelf);
		GlobalEventSystem<RacerCarKnockedOutEvent>.Raise(new RacerCarKnockedOutEvent { position = 2 });
		Assert.True(banner.gameObject.activeSelf);
		Assert.Equal(-400f, banner.mainTransform.localPosition.x);
		Boot.Frames(0.6f);
		// The banner enters from x -400 and reaches 0 in the half-second fade duration at full
		// alpha.
		Assert.Equal(0f, banner.mainTransform.localPosition.x, 2);
		Assert.Equal(1f, banner.alphaFader.alpha);
		float minAlpha = 1f;
		for (int i = 0; i < 12; i++) { Boot.Frames(0.1f); minAlpha = Mathf.Min(minAlpha, banner.alphaFader.alpha); }
		// Over the next 1.2 seconds it blinks down to zero alpha at least once.
		Assert.Equal(0f, minAlpha);
		Boot.Frames(2f);
		Assert.False(banner.gameObject.activeSelf);
		// Two seconds later it has left towards x 400 and is deactivated.
		Assert.Equal(400f, banner.mainTransform.localPosition.x, 2);
	}

	[Fact]
	public void NitroSoundPlaysClipsInRangeOnly()
	{
		Boot.Game();
		var nitro = Boot.Spawn<NitroAudioSource>();
		nitro.startClips = new[] { Resources.Load<AudioClip>("start") };
		nitro.endClips = new[] { Resources.Load<AudioClip>("end0"), Resources.Load<AudioClip>("end1") };
		nitro.SetStartClipIndexAndPlay(0);
		Assert.Same(nitro.startClips[0], nitro.audioSource.clip);
		Assert.True(nitro.audioSource.isPlaying);
		nitro.SetEndClipIndexAndPlay(2);
		nitro.SetStartClipIndexAndPlay(-1);
		// Index 2 is past the two end clips and -1 is negative, so both calls leave the start clip
		// in place.
		Assert.Same(nitro.startClips[0], nitro.audioSource.clip);
		nitro.SetEndClipIndexAndPlay(1);
		Assert.Same(nitro.endClips[1], nitro.audioSource.clip);
	}

	[Fact]
	public void AudioSourcePoolReusesIdleSourcesUpToFive()
	{
		Boot.Game();
		var pool = AudioSourcePool.instance;
		var first = pool.GetFreeAudioSource();
		// An idle source is handed out again until something plays on it.
		Assert.Same(first, pool.GetFreeAudioSource());
		first.Play();
		var second = pool.GetFreeAudioSource();
		Assert.NotSame(first, second);
		Assert.Same(pool.transform, second.transform.parent);
		for (int i = 0; i < 3; i++) pool.GetFreeAudioSource().Play();
		var idle = pool.GetFreeAudioSource();
		// Four sources are playing at this point, and the idle fifth brings the pool to POOL_SIZE
		// children.
		Assert.Equal(AudioSourcePool.POOL_SIZE, pool.transform.childCount);
		for (int i = 0; i < 20; i++) Assert.Same(idle, pool.GetFreeAudioSource());
		idle.Play();
		// With all five playing, the pool hands out a busy source instead of creating a sixth.
		Assert.True(pool.GetFreeAudioSource().isPlaying);
	}

	[Fact]
	public void DebugRenderShowsCollidersOfVisibleLayersOnly()
	{
		Boot.Game();
		var debug = new GameObject("DebugRender").AddComponent<DebugRender>();
		var road = new GameObject("road").AddComponent<CollisionMeshRenderer>();
		road.viewLayer = DebugRender.ColViewLayer.Road;
		var wall = new GameObject("wall").AddComponent<CollisionMeshRenderer>();
		// Collider renderers start disabled until a layer is made visible.
		Assert.False(road.enabled);
		debug.SetVisibleColliders(DebugRender.ColViewLayer.Road);
		Assert.True(road.enabled);
		Assert.False(wall.enabled);
		// Calling with no layers shows every renderer, including the wall that has no layer set.
		debug.SetVisibleColliders();
		Assert.True(wall.enabled);
		Object.DestroyImmediate(wall.gameObject);
		debug.SetVisibleColliders(DebugRender.ColViewLayer.None);
		Assert.False(road.enabled);
		// A renderer created after the hide-all call starts disabled as well, and the destroyed
		// wall does not break the update.
		Assert.False(new GameObject("late").AddComponent<CollisionMeshRenderer>().enabled);
	}
}
