using System;
using DI;
using UnityEngine;
using Utils.CustomEvents;
using Xunit;

public class CoreTests
{
	static ContextOwner Owner { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner; } }

	[Fact]
	public void WhatsNewShowsVersionAndOneBulletPerPart()
	{
		Boot.Game();
		var banner = Owner.Push<UIWhatsNewBannerContext>();
		Assert.Equal("What's new in version " + Application.version, banner.versionTitle.text);
		var bullets = banner.content.GetComponentsInChildren<UI.SmallComponents.WhatsNewBullet>();
		Assert.Equal(new[] { "New special races", "Car drawings and parts", "Boss rewards" }, Array.ConvertAll(bullets, b => b.info.text));
		Owner.Push<UIWhatsNewBannerContext>();
		Assert.Equal(3, banner.content.GetComponentsInChildren<UI.SmallComponents.WhatsNewBullet>().Length);
	}

	[Fact]
	public void MonologueShowsLocalisedCharacterName()
	{
		Boot.Game();
		var monologue = Owner.Push<UIMonologuePanelContext>();
		monologue.SetData(1, null, "#ui_ok", "#ui_yes");
		Assert.Equal("OK", monologue.characterName.text);
		Assert.Equal("Yes", monologue.messageText.text);
	}
}
