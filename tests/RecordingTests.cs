/*
 * Exercises screenshot capture and sharing, the penalty card, and the gameplay recording switch,
 * its timing and its UI elements. Each test boots a game with Boot.Game, advances time in seconds
 * with Boot.Frames, and asserts on the context stack held by the navigation history's context
 * owner. Save data changed during a test is read back by booting again on
 * Application.persistentDataPath. Order inside a test therefore matters: a value must be set
 * before the reboot that is meant to load it.
 */
using System.IO;
using DB;
using DB.Meta;
using DI;
using DynamicModels;
using RaceResults;
using SaveData;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RecordingTests
{
	/// <summary>
	/// Resolved on every access. After any Boot.Game the property reads whatever manager the
	/// injector holds at that moment, not one kept from an earlier boot.
	/// </summary>
	static ContextOwner Owner { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner; } }

	[Fact]
	public void ScreenshotIsWrittenSharedAndFailsBack()
	{
		Boot.Game();
		DynamicModelManager.Get<CarSelection>().SetCurrentCar(2);
		Owner.Push<UIBottomGarageRowContext>();
		Owner.Push<UISelectCarContext>();
		Owner.Push<UICarOverviewPanelContext>();
		Owner.Push<UIScreenshotTouchPanelContext>();
		// Car 2 is selected but not yet owned, so this tap must leave the screenshoting mode
		// closed. The check below proves it before the car is bought.
		Input.Tap();
		Boot.Frames(0.1f);
		Assert.False(Owner.IsActive<UIScreenshotingModePanelContext>());
		DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>().SetCarPurchased(2, true);
		Input.Tap();
		Boot.Frames(0.2f);
		// The cast throws if anything else is on top, so it also checks that the second tap opened
		// the mode panel.
		var mode = (UIScreenshotingModePanelContext)Owner.GetTopContextItem();
		// The mode panel replaces the car selection screen instead of stacking over it.
		Assert.False(Owner.IsActive<UISelectCarContext>());
		mode.TakeScreenshot();
		// The capture hides the whole stack, the garage screens the mode replaced included.
		Assert.IsType<UIEmptyPanelContext>(Assert.Single(Owner.GetComponentsInChildren<BaseContext>()));
		Boot.Frames(0.3f);
		// The capture is written to this fixed file name under the persistent data folder.
		string path = Application.persistentDataPath + "/Screenshot.png";
		Assert.True(File.Exists(path));
		var share = (UIShareScreenshotPanelContext)Owner.GetTopContextItem();
		Assert.False(Owner.IsActive<UIEmptyPanelContext>() || Owner.IsActive<UIBottomGarageRowContext>() || Owner.IsActive<UISelectCarContext>());
		// The shown sprite comes from a full-screen capture, so its texture is as wide as the
		// screen.
		Assert.Equal(Screen.width, share.screenshotImage.sprite.texture.width);
		Assert.Equal("Look at my car!", share.inputField.text);
		// Coming back to the app reloads the image and frees the one shown before.
		Sprite shown = share.screenshotImage.sprite;
		// A focus loss followed by a regain is the trigger for the reload described above.
		EngineLoop.SetApplicationFocus(false);
		EngineLoop.SetApplicationFocus(true);
		Boot.Frames(0.1f);
		// A destroyed Unity object converts to false, so this holds only when both the old sprite
		// and its texture were destroyed.
		Assert.False(shown || shown.texture);
		Assert.True(share.screenshotImage.sprite.texture);

		share.OnShare();
		var modal = Owner.Get<UIModalWindowContext>();
		Assert.Equal("Please wait...", modal.messageText.text);
		// After 1.1 s the same modal instance read above carries the failure caption, so waiting
		// and failure share one window.
		Boot.Frames(1.1f);
		Assert.Equal("Something went wrong", modal.captionText.text);
		modal.yesButton.onClick.Invoke();
		Assert.False(Owner.IsActive<UIShareScreenshotPanelContext>());
		// With the share panel closed, one more tap leaves screenshoting mode and brings back
		// every garage screen, the top row included.
		Input.Tap();
		Boot.Frames(0.1f);
		Assert.False(Owner.IsActive<UIScreenshotingModePanelContext>());
		Assert.True(Owner.IsActive<UISelectCarContext>() && Owner.IsActive<UIBottomGarageRowContext>() && Owner.IsActive<UITopGarageRowContext>());
	}

	[Fact]
	public void PenaltyCardShowsTheRaceAndSharesItsScreenshotTakenOnce()
	{
		Boot.Game();
		RaceContextData.lastStage = DependencyInjector.Resolve<BaseModel>().GetById<StageMetaGrom>(2);
		DynamicModelManager.Get<RaceScores>().raceSummary.maxSpeedKph = 187.6f;
		var saveData = DependencyInjector.Resolve<SaveDataProxy>();
		saveData.Get<UserProfileSaveData>().name = "Ann";
		saveData.Get<CarSelectionSaveData>().lastCarSelectedId = 3;
		var card = Owner.Push<UIPenaltyCardContext>();
		Assert.Equal("Stage 2", card.title.text);
		// The 187.6 kph set above shows as 187, so the speed is truncated, not rounded to 188.
		Assert.Equal("187 top speed", card.maxSpeed.text);
		Assert.Equal("Ann", card.username.text);
		Assert.Equal("CAM 0:2", card.photoCameraName.text);
		// The photo follows the last selected car, id 3, set above.
		Assert.Equal("car_3", card.photo.sprite.name);

		card.OnShare();
		// Sharing shows no modal at once; the modal appears only after time passes.
		Assert.False(Owner.IsActive<UIModalWindowContext>());
		Boot.Frames(1.2f);
		Owner.Get<UIModalWindowContext>().yesButton.onClick.Invoke();
		Assert.False(Owner.IsActive<UIPenaltyCardContext>());
		// A card shown again takes a screenshot of what it shows now.
		Owner.Push<UIPenaltyCardContext>().OnShare();
		// This time the modal appears within 0.1 s, against the 1.2 s waited for the first card.
		Assert.False(Owner.IsActive<UIModalWindowContext>());
		Boot.Frames(0.1f);
		Assert.True(Owner.IsActive<UIModalWindowContext>());
	}

	[Fact]
	public void RecordingDefaultsByDeviceAndIsOnIsSavedAcrossStarts()
	{
		SystemInfo.systemMemorySize = 1024;
		Boot.Game();
		// The size is raised right after the boot. The low-memory flag and the 20 FPS target below
		// stay as they were, so they were chosen at boot from 1024 MB and are not recomputed.
		SystemInfo.systemMemorySize = 4096;
		Assert.False(EveryplayManager.isOn);
		Assert.True(Everyplay.lowMemoryDevice);
		Assert.Equal(20, Everyplay.targetFPS);

		// Booted with 4096 MB, recording now defaults to on.
		Boot.Game();
		Assert.True(EveryplayManager.isOn);
		EveryplayManager.isOn = false;
		// Rebooting on the persistent data loads the saved switch, so the false set just before
		// survives.
		Boot.Game(Application.persistentDataPath);
		Assert.False(EveryplayManager.isOn);
		Boot.CampaignRace(2);
		Assert.False(Everyplay.IsRecording());
		// Changing the switch during a race starts or stops the recording at once.
		EveryplayManager.isOn = true;
		Assert.True(Everyplay.IsRecording());
		EveryplayManager.isOn = false;
		Assert.False(Everyplay.IsRecording());
	}

	[Fact]
	public void RecordsFromRaceStartToAfterTheDelayAndPausesWithTheGame()
	{
		Boot.Game();
		Boot.CampaignRace(2);
		Assert.True(Everyplay.IsRecording());
		// Losing focus pauses the recording without stopping it, and regaining focus resumes it.
		EngineLoop.SetApplicationFocus(false);
		Assert.True(Everyplay.IsPaused());
		EngineLoop.SetApplicationFocus(true);
		Assert.False(Everyplay.IsPaused());
		RaceGameCtx.instance.raceManager.Finish(1, 40f);
		// Recording is still on 0.9 s after the finish and off by 1.1 s, so it stops after a delay
		// between those two times.
		Boot.Frames(0.9f);
		Assert.True(Everyplay.IsRecording());
		Boot.Frames(0.2f);
		Assert.False(Everyplay.IsRecording());

		// A destroyed manager records no later race.
		Object.Destroy(EveryplayManager.instance);
		// One frame step lets Unity carry out the deferred Destroy before the next race starts.
		Boot.Frames(0.1f);
		Boot.CampaignRace(2);
		Assert.False(Everyplay.IsRecording());
	}

	[Fact]
	public void LeavingARaceWithTheBackKeyStopsTheRecording()
	{
		Boot.Game();
		Boot.PastTutorials();
		Boot.CampaignRace(2);
		DependencyInjector.Resolve<NavigationHistoryManager>().Back();
		Assert.True(Owner.IsActive<UIMapContext>());
		// The check waits 1.2 s, longer than the post-finish stop delay measured above, so it
		// holds whether the stop comes on leaving or after that delay.
		Boot.Frames(1.2f);
		Assert.False(Everyplay.IsRecording());
	}

	[Fact]
	public void ToggleAsksBeforeTurningRecordingOn()
	{
		Boot.Game();
		EveryplayManager.isOn = false;
		var go = new GameObject("toggle");
		// The object is kept inactive while the component is added and wired. Unity runs its Awake
		// and OnEnable only on activation below, so they see every field set.
		go.SetActive(false);
		var toggle = go.AddComponent<UIEveryplayToogle>();
		toggle.settingsPanel = Owner.Push<UISettingsMenuContext>();
		toggle.onToggle = new GameObject("on", typeof(TextMeshProUGUI)).AddComponent<Toggle>();
		toggle.offToggle = new GameObject("off", typeof(TextMeshProUGUI)).AddComponent<Toggle>();
		go.SetActive(true);
		// With recording off, activation sets the off toggle on.
		Assert.True(toggle.offToggle.isOn);

		toggle.onToggle.isOn = true;
		// The change handler is called directly after setting the toggle, as the UI event would
		// call it.
		toggle.OnToogleChange(true);
		var modal = Owner.Get<UIModalWindowContext>();
		// Refusing keeps recording off and puts both toggles back to off.
		modal.noButton.onClick.Invoke();
		Assert.False(EveryplayManager.isOn);
		Assert.False(toggle.onToggle.isOn);
		Assert.True(toggle.offToggle.isOn);
		toggle.onToggle.isOn = true;
		toggle.OnToogleChange(true);
		modal.yesButton.onClick.Invoke();
		Assert.True(EveryplayManager.isOn);
		Assert.False(toggle.offToggle.isOn);
	}

	[Fact]
	public void StopAndEditRecordsAgainWhenTheViewerCloses()
	{
		Boot.Game();
		var actions = Boot.Spawn<UIEveryplayActions>();
		Boot.Frames(0.1f);
		Assert.True(actions.canvasGroup.interactable);
		EveryplayManager.StartRec();
		actions.StopAndEditVideo();
		Assert.False(Everyplay.IsRecording());
		// Stop-and-edit stops the recording and opens the view with this name. Closing that view
		// starts recording again.
		Assert.Equal("LastRecording", Everyplay.openedView);
		Everyplay.Close();
		Assert.True(Everyplay.IsRecording());
		EveryplayManager.StopRec();

		Boot.CampaignRace(2);
		actions = Boot.Spawn<UIEveryplayActions>();
		Boot.Frames(0.1f);
		// In a race the spawned actions object tests false, meaning it destroyed itself.
		Assert.False(actions);
	}

	[Fact]
	public void ElementsFollowSupport()
	{
		Everyplay.recordingSupported = false;
		// The support flag is static and shared by later tests, so finally restores it even if an
		// assertion fails.
		try
		{
			Boot.Game();
			Assert.False(Boot.Spawn<UIEveryplayHide>().gameObject.activeSelf);
			var element = Boot.Spawn<UIEveryplayElementBase>();
			// Without support the element swaps which of its two objects is shown and blocks
			// input.
			Assert.True(element.showIsNotSupport.activeSelf);
			Assert.False(element.hideIsNotSupport.activeSelf);
			Assert.False(element.canvasGroup.interactable);
		}
		finally
		{
			Everyplay.recordingSupported = true;
		}
		Boot.Game();
		EveryplayManager.isOn = false;
		// When recording is supported but switched off, the hide element is still deactivated.
		Assert.False(Boot.Spawn<UIEveryplayHide>().gameObject.activeSelf);
	}

	[Fact]
	public void ThumbnailNodesFillOnceThumbnailsAreReady()
	{
		Boot.Game();
		var pool = new GameObject("pool").AddComponent<EveryplayThumbnailPool>();
		pool.thumbnailTextures = new[] { new Texture2D(4, 4), new Texture2D(8, 8) };
		new GameObject("thumbnails").AddComponent<EveryplayThumbnails>();
		var go = new GameObject("ui");
		// Kept inactive so the thumbnails UI starts only after its nodes are assigned.
		go.SetActive(false);
		var ui = go.AddComponent<UIEveryplayThumbnails>();
		ui.thumbnailNodes = new UIEveryplayThumbnailNode[3];
		for (int i = 0; i < 3; i++) ui.thumbnailNodes[i] = new GameObject("node", typeof(Image)).AddComponent<UIEveryplayThumbnailNode>();
		go.SetActive(true);
		Boot.Frames(0.3f);
		// With no thumbnails marked available, nodes stay empty even after time passes.
		Assert.Null(ui.thumbnailNodes[0].GetComponent<Image>().sprite);
		pool.availableThumbnailCount = 2;
		Boot.Frames(0.2f);
		// Three nodes and two ready thumbnails: the nodes take widths 4 and 8 in order, and the
		// third repeats the last, 8, instead of staying empty.
		Assert.Equal(new[] { 4, 8, 8 }, System.Array.ConvertAll(ui.thumbnailNodes, n => n.GetComponent<Image>().sprite.texture.width));
	}
}
