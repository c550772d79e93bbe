using System.IO;
using DB;
using DB.Meta;
using DI;
using DynamicModels;
using RaceResults;
using SaveData;
using GlobalEventSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Utils.CustomEvents;
using Xunit;

public class RecordingTests
{
	static ContextOwner Owner { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner; } }

	[Fact]
	public void ScreenshotIsWrittenSharedAndFailsBack()
	{
		Boot.Game();
		var mode = Owner.Push<UIScreenshotingModePanelContext>();
		mode.TakeScreenshot();
		Assert.True(Owner.IsActive<UIEmptyPanelContext>());
		Boot.Frames(0.3f);
		string path = Application.persistentDataPath + "/Screenshot.png";
		Assert.True(File.Exists(path));
		var share = (UIShareScreenshotPanelContext)Owner.GetTopContextItem();
		Assert.False(Owner.IsActive<UIEmptyPanelContext>());
		Assert.Equal(Screen.width, share.screenshotImage.sprite.texture.width);
		Assert.Equal("Look at my car!", share.inputField.text);

		share.OnShare();
		var modal = Owner.Get<UIModalWindowContext>();
		Assert.Equal("Please wait...", modal.messageText.text);
		Boot.Frames(1.1f);
		Assert.Equal("Something went wrong", modal.captionText.text);
		modal.yesButton.onClick.Invoke();
		Assert.False(Owner.IsActive<UIShareScreenshotPanelContext>());
		Assert.True(Owner.IsActive<UIScreenshotingModePanelContext>());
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
		Assert.Equal("187 top speed", card.maxSpeed.text);
		Assert.Equal("Ann", card.username.text);
		Assert.Equal("CAM 0:2", card.photoCameraName.text);
		Assert.Equal("car_3", card.photo.sprite.name);

		card.OnShare();
		Assert.False(Owner.IsActive<UIModalWindowContext>());
		Boot.Frames(1.2f);
		Owner.Get<UIModalWindowContext>().yesButton.onClick.Invoke();
		Assert.False(Owner.IsActive<UIPenaltyCardContext>());
		Owner.Push<UIPenaltyCardContext>().OnShare();
		Assert.True(Owner.IsActive<UIModalWindowContext>());
	}

	[Fact]
	public void ThumbnailNodesFillOnceThumbnailsAreReady()
	{
		Boot.Game();
		var pool = new GameObject("pool").AddComponent<EveryplayThumbnailPool>();
		pool.thumbnailTextures = new[] { new Texture2D(4, 4), new Texture2D(8, 8) };
		new GameObject("thumbnails").AddComponent<EveryplayThumbnails>();
		var go = new GameObject("ui");
		go.SetActive(false);
		var ui = go.AddComponent<UIEveryplayThumbnails>();
		ui.thumbnailNodes = new UIEveryplayThumbnailNode[3];
		for (int i = 0; i < 3; i++) ui.thumbnailNodes[i] = new GameObject("node", typeof(Image)).AddComponent<UIEveryplayThumbnailNode>();
		go.SetActive(true);
		Boot.Frames(0.3f);
		Assert.Null(ui.thumbnailNodes[0].GetComponent<Image>().sprite);
		pool.availableThumbnailCount = 2;
		Boot.Frames(0.2f);
		Assert.Equal(new[] { 4, 8, 8 }, System.Array.ConvertAll(ui.thumbnailNodes, n => n.GetComponent<Image>().sprite.texture.width));
	}
}
