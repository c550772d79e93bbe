using System.IO;
using DI;
using SaveData;
using Tutors;
using UI.CarUpgrades;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
	static ContextOwner Owner { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner; } }

	static T Save<T>() where T : ISaveData, new()
	{
		return DependencyInjector.Resolve<SaveDataProxy>().Get<T>();
	}

	/// <summary>Boots the game on data where the given tutorials are already shown.</summary>
	static ContextOwner BootShown(params TutorialKeys[] keys)
	{
		string dir = Directory.CreateTempSubdirectory("game").FullName;
		Boot.Game(dir);
		foreach (TutorialKeys key in keys)
			Save<ShownTutorialsSaveData>().SetShown(key);
		Boot.Game(dir);
		Boot.Frames(0.1f);
		return Owner;
	}

	static Transform Highlighted(ContextOwner owner)
	{
		return owner.IsActive<UITutorFadeContext>() ? owner.Get<UITutorFadeContext>().targets.targets[0] : null;
	}

	/// <summary>Checks the monologue shown, closes it as a tap would and runs the frames after.</summary>
	static void CloseMonologue(ContextOwner owner, string text)
	{
		Assert.Equal(text, owner.Get<UIMonologuePanelContext>().messageText.text);
		owner.Get<UIMonologuePanelContext>().Back();
		Boot.Frames(0.1f);
	}
}
