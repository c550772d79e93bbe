using System.IO;
using DI;
using UnityEngine;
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
}
