/*
 * Each method finds one button or list item on a screen the owner already holds, and passes its
 * transform with a tip key to TutorHighlightUtils as a single-target highlight. Named screens are
 * found with Get; the race chain and car selection lists are searched in the current top screen.
 */
using Assets.Scripts.UI.SmallComponents;
using UI.CarUpgrades;
using UnityEngine;
using Utils;

/// <summary>
/// Highlights, for a tutorial step, the button of the screen that step leads through.
/// </summary>
public static class UIHighlightHelper
{
	public static void HighlightCampaignButton(ContextOwner owner)
	{
		Highlight(owner, "Map_Campaign", owner.Get<UIMapContext>().campaignButton);
	}

	public static void HighlightVIPButton(ContextOwner owner)
	{
		Highlight(owner, "Map_VIP", owner.Get<UIMapContext>().vipButton);
	}

	/// <summary>
	/// Any tutor fade is closed first. includeInactive lets the search reach switched-off children.
	/// The top screen must contain a RaceChainTemplate, since a null target cannot give a
	/// transform.
	/// </summary>
	public static void HighlightRaceChainFirstItem(ContextOwner owner, bool includeInactive)
	{
		TutorHighlightUtils.ForceCloseTutorFade(owner);
		Highlight(owner, "RaceChain_FirstItem", owner.GetTopContextItem().GetComponentInChildren<UI.Templates.RaceChainTemplate>(includeInactive));
	}

	public static void HighlightRaceCarSelectionFirstItem(ContextOwner owner, bool includeInactive)
	{
		TutorHighlightUtils.ForceCloseTutorFade(owner);
		Highlight(owner, "CarSelection_FirstItem", owner.GetTopContextItem().GetComponentInChildren<UI.SmallComponents.CarHardcodedImage>(includeInactive));
	}

	/// <summary>
	/// T names the screen that holds the StageFuelButton, so one tip key serves every race preview
	/// screen.
	/// </summary>
	public static void HighlightRaceButton<T>(ContextOwner owner) where T : BaseContext
	{
		Highlight(owner, "Preview_Race", owner.Get<T>().GetComponentInChildren<StageFuelButton>());
	}

	public static void HighlightUpgradesButton(ContextOwner owner)
	{
		Highlight(owner, "Garage_Upgrades", owner.Get<UIBottomGarageRowContext>().upgradesButton);
	}

	public static void HighlightInventory(ContextOwner owner)
	{
		Highlight(owner, "Garage_Inventory", owner.Get<UIBottomGarageRowContext>().inventoryButton);
	}

	public static void HighlightBackButton(ContextOwner owner)
	{
		Highlight(owner, "Garage_Back", owner.Get<UITopGarageRowContext>().backButton);
	}

	public static void HighlightUpgradeSkipWithGoldButton(ContextOwner owner)
	{
		Highlight(owner, "Upgrades_SkipWithGold", owner.Get<UIUpgradeSkipModalContext>().skipWithGoldButton);
	}

	public static void HighlightFirstUpgrade(ContextOwner owner)
	{
		Highlight(owner, "Upgrades_FirstUpgrade", owner.Get<UICarUpgradeTypeListPanel>().upgradeButton);
	}

	static void Highlight(ContextOwner owner, string tipKey, Component target)
	{
		TutorHighlightUtils.Highlight(owner, TutorHighlightUtils.GetSingleTipTargetList(tipKey, target.transform));
	}
}
