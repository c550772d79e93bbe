/*
 * Drives the game's economy from start to end: containers bought, held and opened, drawings and
 * car parts turned into cars or cash, level-up, boss, chapter and sync rewards, and the banners
 * and cards showing them. Start boots, skips the tutorials and runs a short stretch of frames;
 * tests that pass a temporary folder boot twice on it to check what was saved. The shortcuts
 * resolve owner, money, model and save data from the injector on each use. Steps invoke the same
 * buttons and handlers a player reaches, then asserts read contexts, inventory counts and texts.
 */
using System.Collections.Generic;
using Command;
using DB;
using DB.Enums;
using DB.Meta;
using DI;
using SaveData;
using UI.Components;
using UI.SmallComponents;
using UI.SmallComponents.Banners;
using UnityEngine;
using Utils.UI;
using Xunit;
using Parts = CarDrawingsAndPartsUtils;

public class EconomyTests
{
	static ContextOwner Owner => DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner;
	static MoneyManager Money => DependencyInjector.Resolve<MoneyManager>();
	static BaseModel Model => DependencyInjector.Resolve<BaseModel>();
	static T Save<T>() where T : ISaveData, new() => DependencyInjector.Resolve<SaveDataProxy>().Get<T>();
	static Inventory Inv => Inventory.instance;

	static void Start(string path = null)
	{
		Boot.Game(path);
		Boot.PastTutorials();
		Boot.Frames(0.1f);
	}

	/// <summary>
	/// Puts the items straight into the inventory, skipping any container or shop flow.
	/// </summary>
	static void Give(string stringId, int count) => Inv.Add(InventoryUtils.Create(stringId, count));

	/// <summary>
	/// Presses yes on the modal window the owner currently holds.
	/// </summary>
	static void Yes() => Owner.Get<UIModalWindowContext>().yesButton.onClick.Invoke();

	[Fact]
	public void OpeningAContainerSpendsItPutsItsLootInTheInventoryAndSavesItsRolls()
	{
		// A new temporary folder, so the second Start reloads just what this test saved.
		var path = System.IO.Directory.CreateTempSubdirectory("game").FullName;
		Start(path);
		Give("container_2", 1);
		// Opening spends the one container_2, shows the opening window and adds its loot: 5
		// car_drawing_3 and 2 car_part_PistonBlock_3, the two cards in its viewer.
		ContainerUtils.OpenContainer(Owner, "container_2");
		Assert.True(Owner.IsActive<UIContainerOpeningContext>());
		Assert.Equal(0, Inv.GetCount("container_2"));
		Assert.Equal(5, Inv.GetCount("car_drawing_3"));
		Assert.Equal(2, Inv.GetCount("car_part_PistonBlock_3"));
		Assert.Equal(2, Owner.Get<UIContainerOpeningContext>().itemsViewer.container.childCount);
		// After the restart the loot is still held, and the saved state of container_2 keeps its
		// rolls as 2 index generators.
		Start(path);
		Assert.Equal(5, Inv.GetCount("car_drawing_3"));
		Assert.Equal(2, Save<ContainerStateSaveData>().states.Find(s => s.stringId == "container_2").indexGenerators.Count);
		var fallback = ContainerUtils.Generate("container_4").GetItems();
		Assert.Equal(InventoryItemType.Soft, Assert.Single(fallback).type);
	}

	[Fact]
	public void DrawingsOfOwnedCarsAndSurplusDrawingsBecomeCashAndSameItemsCombine()
	{
		Start();
		// Drawings of a car already owned turn into Soft currency at 100 each, so 2 give 200, with
		// nothing extra.
		Save<PlayerCarsSaveData>().SetCarPurchased(2, true);
		var owned = ContainerUtils.FilterContainerItem(InventoryUtils.Create("car_drawing_2", 2), false, out var extra);
		Assert.Equal((InventoryItemType.Soft, 200), (owned.type, owned.count));
		Assert.Null(extra);
		// With 28 drawings of car 3 held, 5 more keep 2 and turn the other 3 into 300, so the
		// count stops at 30.
		Give("car_drawing_3", 28);
		var kept = ContainerUtils.FilterContainerItem(InventoryUtils.Create("car_drawing_3", 5), false, out extra);
		Assert.Equal((2, 300), (kept.count, extra.count));
		var loot = new GeneratedLoot();
		// The two Soft items combine into one of 150, and the drawing keeps its own count of 2.
		loot.AddItems(new List<InventoryItem> { InventoryUtils.Create("soft", 100), kept, InventoryUtils.Create("soft", 50) });
		Assert.Equal(new[] { 150, 2 }, loot.GetItems().ConvertAll(i => i.count));
	}

	static ShopItemContainer ContainerCard(int storeItemId)
	{
		var card = Boot.Spawn<ShopItemContainer>();
		card.itemSprite.sprites = new[] { Resources.Load<Sprite>("a"), Resources.Load<Sprite>("b") };
		card.Init(Model.GetById<StoreItemMetaGrom>(storeItemId), 0, Owner.transform);
		card.Link(Owner);
		return card;
	}

	[Fact]
	public void DropListShowsTheContainersItemsAndOdds()
	{
		Start();
		ContainerCard(1).OnHelpButton();
		var drops = Owner.Get<UIContainerDropContext>();
		Assert.True(Owner.IsActive<UIContainerDropContext>());
		Assert.Equal("Common container", drops.titleText.text);
		Assert.Equal(3, drops.itemsViewer.container.childCount);
		var meta = ContainerUtils.GetContainerMeta("container_1");
		Assert.Equal(25, ContainerUtils.CalcContainerItemProbability(meta, "car_drawing_2"));
		Assert.Equal(50, ContainerUtils.CalcContainerItemProbability(meta, "car_part_random_3"));
		Assert.Equal(12, ContainerUtils.CalcContainerItemProbability(meta, "car_part_Turbo_3"));
	}

	[Fact]
	public void BuyingAContainerPaysGoldAndOpensIt()
	{
		Start();
		var card = ContainerCard(2);
		// Store item 2 is a rare container: its image takes the second sprite and its background
		// the rare colour.
		Assert.Same(card.itemSprite.sprites[1], card.itemSprite.image.sprite);
		Assert.Equal(ContainerUtils.GetContainerColor(ContainerType.Rare), card.backgroundImage.color);
		// Without enough gold the buy offers the shop, which opens on the Hard tab.
		card.OnBuy();
		Owner.Get<UINoEnoughMoneyModalPanelContext>().OnShopClick();
		Assert.Equal(StoreItemType.Hard, Owner.Get<UIShopContext>().storeItemType);
		// With 130 more gold the buy goes through, leaves 10, and opens the container at once with
		// its 5 drawings of car 3.
		Money.AddGold(130);
		card.OnBuy();
		Assert.Equal(10, Money.totalGold);
		Assert.True(Owner.IsActive<UIContainerOpeningContext>());
		Assert.Equal(5, Inv.GetCount("car_drawing_3"));
		Assert.False(ContainerCard(3).Init(Model.GetById<StoreItemMetaGrom>(3), 0, Owner.transform));
	}

	[Fact]
	public void HeldContainersOpenOneByOneOnTheMap()
	{
		Start();
		Give("container_2", 2);
		Give("container_3", 1);
		// Linking the storage queues a single opening event for all three held containers, not one
		// each.
		DependencyInjector.Resolve<ContainerStorage>().Link(Owner);
		Assert.Single(GameNotifications.FindAll(e => e is ContainerUtils.ContainerOpeningEvent));
		// They open one per showing: after the frames the first container_2 is open, and after OK
		// and more frames the second.
		Boot.Frames(2.5f);
		Assert.True(Owner.IsActive<UIContainerOpeningContext>());
		Assert.Equal(1, Inv.GetCount("container_2"));
		Owner.Get<UIContainerOpeningContext>().OkButton();
		Boot.Frames(2.5f);
		Assert.True(Owner.IsActive<UIContainerOpeningContext>());
		Assert.Equal(0, Inv.GetCount("container_2"));
		// A boss reward is queued from stage 5 of a single-player race while the opening window is
		// still up.
		RaceContextData.lastRaceType = RaceType.SinglePlayer;
		CheckBossRewardCommand.Execute(Model, 5);
		Owner.Get<UIContainerOpeningContext>().OkButton();
		// Everything still held opens straight into the inventory with no window, leaving no
		// containers and 10 car_drawing_4.
		ContainerUtils.SilentOpenAllContainerToInventory();
		Assert.False(Inv.HasItems(InventoryItemType.Container));
		Assert.Equal(10, Inv.GetCount("car_drawing_4"));
		Boot.Frames(4.5f);
		Assert.True(Owner.IsActive<UIBossRewardContext>());
	}

	[Fact]
	public void ContainerLookupsStatesAndPrePacks()
	{
		var path = System.IO.Directory.CreateTempSubdirectory("game").FullName;
		Start(path);
		// A saved state for a container id that does not exist is dropped on the next load.
		Save<ContainerStateSaveData>().states.Add(new ContainerStateSaveData.ContainerState { stringId = "gone" });
		Save<ContainerStateSaveData>().Save();
		Start(path);
		Assert.Empty(Save<ContainerStateSaveData>().states);
		Assert.Equal(new[] { 1, 2, 3, 4 }, ContainerUtils.GetAllUserContainers().ConvertAll(c => c.id));
		Assert.Equal(2, ContainerUtils.FindStoreItem(ContainerUtils.GetContainerMeta("container_2")).id);
		// Chapter 4 gives pre-pack 1, chapter 5 gives 2, and chapter 100 gives 12.
		Assert.Equal("container_prepack_1.52_1", ContainerUtils.MakePrePackContainerNameForChapter(4));
		Assert.Equal("container_prepack_1.52_2", ContainerUtils.MakePrePackContainerNameForChapter(5));
		Assert.Equal("container_prepack_1.52_12", ContainerUtils.MakePrePackContainerNameForChapter(100));
		// A known container id adds one to the inventory and returns non-null; an unknown one
		// returns null.
		Assert.NotNull(ContainerUtils.GenerateContainerToInventory("container_3"));
		Assert.Null(ContainerUtils.GenerateContainerToInventory("nothing"));
		Assert.Equal(1, Inv.GetCount("container_3"));
	}

	[Fact]
	public void ItemDropWinsExactlyItsWinsOutOfAttempts()
	{
		var drop = new ItemDrop();
		// One win per three attempts, so six tries give exactly 2 wins every time.
		drop.Init("container_1", 1, 3);
		var wins = 0;
		for (var i = 0; i < 6; i++)
			wins += drop.TryChance() ? 1 : 0;
		Assert.Equal(2, wins);
		Assert.True(drop.Equals("container_1", 1, 3));
		// A stage tag is null when the last argument is true and otherwise joins STAGE, the race
		// type and the stage number.
		Assert.Null(ItemDropSource.GetStageTag(RaceType.Duel, 12, true));
		Assert.Equal("STAGEDuel12", ItemDropSource.GetStageTag(RaceType.Duel, 12, false));
		Assert.Equal("CONTAINERcontainer_1", ItemDropSource.GetContainerTag("container_1"));
	}

	[Fact]
	public void DrawingsPanelShowsProgressAndGetsTheCarOnceCollected()
	{
		Start();
		var panel = Boot.Spawn<CarDrawingsPanel>();
		// With no drawings of car 2 the click raises a modal whose yes opens the navigator.
		panel.Link(Owner, 2);
		Assert.Equal("No drawings", panel.countText.text);
		panel.OnClick();
		Yes();
		Assert.True(Owner.IsActive<UINavigatorContext>());
		Give("car_drawing_2", 20);
		panel.Link(Owner, 2);
		Assert.Equal("Collected 20/20", panel.countText.text);
		Assert.True(panel.collectedNotifier.activeSelf);
		// The click only asks: the car is granted on yes, which also takes all its drawings and
		// shows the car-getting window.
		panel.OnClick();
		Assert.False(CarServiceManager.IsCarOwned(2));
		Yes();
		Assert.True(CarServiceManager.IsCarOwned(2));
		Assert.Null(Inv.GetItem("car_drawing_2"));
		Assert.True(Owner.IsActive<UICarGettingContext>());
		// Once owned, car 2 cannot be got again.
		Assert.False(Parts.TryGetCar(Owner, 2));
		// With 31 drawings of car 3, getting it from the garage inventory grants the car, closes
		// the inventory and takes all 31.
		Give("car_drawing_3", 31);
		States.Change<GarageGUIState>();
		Owner.Push<UIInventoryContext>();
		Assert.True(Parts.TryGetCar(Owner, 3));
		Assert.True(CarServiceManager.IsCarOwned(3));
		Assert.False(Owner.IsActive<UIInventoryContext>());
		Assert.Equal(0, Inv.GetCount("car_drawing_3"));
	}

	[Fact]
	public void CarPartsProgressAndBuyingTheMissingOnes()
	{
		Start();
		// Car 1's Turbo needs 0 parts at 2 and 4 parts at 4, and half of 7 rounds up to 4.
		Assert.Equal(0, Parts.GetCarPartsRequiredCount(1, UpgradeName.Turbo, 2));
		Assert.Equal(4, Parts.GetCarPartsRequiredCount(1, UpgradeName.Turbo, 4));
		Assert.Equal(4, Parts.GetHalfPartsCount(7));
		// Buying the missing parts has no price, -1, with none held or with 1 of 4, which is less
		// than half.
		Assert.Equal(-1, Parts.GetBuyMissingCarPartsPrice(1, UpgradeName.Turbo, 4));
		Give("car_part_Turbo_4", 1);
		Assert.Equal(CarPartsProgressType.LessThanHalf, Parts.GetCarPartsProgressType(1, UpgradeName.Turbo, 4));
		Assert.Equal(-1, Parts.GetBuyMissingCarPartsPrice(1, UpgradeName.Turbo, 4));
		Give("car_part_Turbo_4", 1);
		var part = Inv.GetCarPart(UpgradeName.Turbo, 4);
		// 2 of 4 already count as more than half; buying then costs 80, and the part is buyable
		// only when the last argument is true.
		Assert.Equal(CarPartsProgressType.MoreThanHalf, Parts.GetCarPartsProgressType(1, UpgradeName.Turbo, 4));
		Assert.Equal((true, false), (Parts.IsUpgradeAvaliableForBuying(part, 4, true), Parts.IsUpgradeAvaliableForBuying(part, 4, false)));
		Assert.Equal(80, Parts.GetBuyMissingCarPartsPrice(1, UpgradeName.Turbo, 4));
		var bought = 0;
		// With no gold, yes on the buy window opens the shop on the Hard tab, and the callback
		// does not run.
		Assert.True(Parts.TryBuyMissingCarParts(Owner, 1, UpgradeName.Turbo, 4, () => bought++));
		Owner.Get<UIModalBuyForCashContext>().yesButton.onClick.Invoke();
		Assert.Equal(StoreItemType.Hard, Owner.Get<UIShopContext>().storeItemType);
		var logs = new List<string>();
		Application.logMessageReceived += (message, stack, type) => logs.Add(message);
		// 80 of the 100 gold pays for the 2 missing parts, leaving 20, which also shows none was
		// held before; the count reaches 4 and the callback runs once.
		Money.AddGold(100);
		Parts.TryBuyMissingCarParts(Owner, 1, UpgradeName.Turbo, 4, () => bought++);
		Owner.Get<UIModalBuyForCashContext>().yesButton.onClick.Invoke();
		Assert.Equal((20, 4, 1), (Money.totalGold, part.count, bought));
		Assert.Contains(logs, l => l.Contains("detail_buying car: 1; upgrade: Turbo 4; gold: 100"));
		Assert.Equal(CarPartsProgressType.Full, Parts.GetCarPartsProgressType(1, UpgradeName.Turbo, 4));
		Give("car_part_Turbo_7", 1);
		// For a Turbo part at 7 buying fails, and a modal shows Wrong price.
		Assert.False(Parts.TryBuyMissingCarParts(Owner, 1, UpgradeName.Turbo, 7));
		Assert.Equal("Wrong price", Owner.Get<UIModalWindowContext>().captionText.text);
	}

	[Fact]
	public void PartsAndSpareDrawingsConvertToCash()
	{
		Start();
		Give("car_part_Turbo_3", 2);
		Give("car_part_Gearbox_3", 3);
		Give("car_part_Turbo_4", 1);
		// Only the 5 parts ending in _3 are sold, at 10 each, giving 50 cash; the Turbo_4 part
		// stays.
		Assert.Equal(5, Parts.ConvertAllPartsToCash(3, 10));
		Assert.Equal((50, 1), (Money.totalMoney, Inv.GetCount("car_part_Turbo_4")));
		Save<PlayerCarsSaveData>().SetCarPurchased(1, true);
		Give("car_drawing_1", 4);
		Give("car_drawing_2", 23);
		// 7 drawings are sold, the 4 of owned car 1 and the 3 of car 2 beyond its 20, each for
		// 100, so cash goes from 50 to 750.
		Assert.Equal(7, Parts.ConvertAllOwnedOrExtraDrawingsToCash());
		Assert.Equal((750, 0, 20), (Money.totalMoney, Inv.GetCount("car_drawing_1"), Inv.GetCount("car_drawing_2")));
	}

	[Fact]
	public void LevelUpOnTheMapGrantsOnceAndShowsTheReward()
	{
		Start();
		// Fuel is spent first; 100 experience then takes the player to level 2 on the map, and the
		// window opens with no frames run.
		Save<FuelSaveData>().SetSpent(3);
		DependencyInjector.Resolve<PlayerManager>().AddExperience(100);
		var window = Owner.Get<UIPlayerLevelUpContext>();
		Assert.True(Owner.IsActive<UIPlayerLevelUpContext>());
		Assert.Equal("2", window.levelText.text);
		// Level 2 pays 1000 cash, shown as 1 000, and 5 gold, refills the fuel and says so, lists
		// two cars and gives one container_1.
		Assert.Equal((1000, 5), (Money.totalMoney, Money.totalGold));
		Assert.True(DependencyInjector.Resolve<FuelService>().isFuelFull);
		Assert.True(window.fuelRestoredMessage.gameObject.activeSelf);
		Assert.Equal("1 000", window.rewardPanel.dropCurrencyItem.coinsText.text);
		Assert.Equal(new[] { "Kaze", "Brute" }, System.Array.ConvertAll(window.rewardPanel.container.GetComponentsInChildren<RewardCarItem>(), c => c.nameText.text));
		Assert.Equal((1, 1), (Inv.GetCount("container_1"), window.rewardPanel.itemsViewer.container.childCount));
		window.OkButton();
		Assert.False(Owner.IsActive<UIPlayerLevelUpContext>());
		// Level 2's reward cannot be granted a second time.
		Assert.Null(LevelUpRewardCommand.GrantReward(2, out var items));
	}

	[Fact]
	public void LevelUpAwayFromTheMapWaitsForTheMap()
	{
		Start();
		// Experience gained in the garage holds the level-up window back until the map is current
		// again.
		States.Change<GarageGUIState>();
		DependencyInjector.Resolve<PlayerManager>().AddExperience(300);
		States.Change<WorldMapState>();
		// The window is not up after the first 0.3 of frames, only after the second.
		Boot.Frames(0.3f);
		Assert.False(Owner.IsActive<UIPlayerLevelUpContext>());
		Boot.Frames(0.3f);
		var window = Owner.Get<UIPlayerLevelUpContext>();
		Assert.Equal("3", window.levelText.text);
		Assert.Equal(2000, Money.totalMoney);
		// With no fuel spent, the fuel message stays hidden.
		Assert.False(window.fuelRestoredMessage.gameObject.activeSelf);
		Assert.Equal(1000, LevelUpRewardCommand.GrantReward(2, out var items).actualCoins);
		Assert.Equal("container_1", Assert.Single(items).stringId);
		Assert.Equal(1, Inv.GetCount("container_1"));
		Assert.Null(LevelUpRewardCommand.GrantReward(7, out items));
	}

	[Fact]
	public void BossRewardIsQueuedKeptOverARestartAndShownOnTheMap()
	{
		var path = System.IO.Directory.CreateTempSubdirectory("game").FullName;
		Start(path);
		RaceContextData.lastRaceType = RaceType.SinglePlayer;
		// Stage 3 queues nothing; stage 5, the last of chapter 0, queues the boss reward at
		// priority 2005.
		CheckBossRewardCommand.Execute(Model, 3);
		Assert.Equal(0, WorldMapState.eventQueue.Count);
		CheckBossRewardCommand.Execute(Model, 5);
		Assert.Equal(2005, WorldMapState.eventQueue.Find(e => e is GameEvent_BossReward).priority);
		// After the restart the queued reward still shows on the map.
		Start(path);
		Boot.Frames(2.5f);
		var window = Owner.Get<UIBossRewardContext>();
		Assert.True(Owner.IsActive<UIBossRewardContext>());
		// The text names chapter 1 for chapter id 0, whose reward is now marked done, and car 4 is
		// owned.
		Assert.Equal("You beat the boss of chapter 1! The boss's car is yours.", window.bossDescription.text);
		Assert.True(Save<ChapterCompletionSaveData>().IsRewardEventCompleted(0));
		Assert.True(CarServiceManager.IsCarOwned(4));
		// The garage button moves to the garage with car 4 selected.
		window.ToGarageButton();
		Assert.True(States.IsCurrent<GarageGUIState>());
		Assert.Equal(4, DynamicModels.DynamicModelManager.Get<DynamicModels.CarSelection>().currentCarId);
		// One back on the car view leaves the garage for the map.
		DependencyInjector.Resolve<NavigationHistoryManager>().Back();
		Assert.True(States.IsCurrent<WorldMapState>() && Owner.GetTopContextItem() is UIMapContext);
	}

	[Fact]
	public void ChapterRewardIsQueuedOncePerChapterAndOpensThePrePack()
	{
		Start();
		// After a duel, stage 5 queues the chapter reward, which opens the pre-pack container and
		// pays 1000.
		RaceContextData.lastRaceType = RaceType.Duel;
		CheckBossAndChapterRewardCommand.Execute(Model, 3);
		CheckBossAndChapterRewardCommand.Execute(Model, 5);
		Boot.Frames(2.5f);
		Assert.True(Owner.IsActive<UIContainerOpeningContext>());
		Assert.Equal(1000, Money.totalMoney);
		Assert.True(Save<ChapterCompletionSaveData>().IsRewardEventCompleted(0));
		Owner.Get<UIContainerOpeningContext>().OkButton();
		// Chapter 0's reward is already done, so stage 5 queues nothing more.
		CheckBossAndChapterRewardCommand.Execute(Model, 5);
		Assert.Equal(0, WorldMapState.eventQueue.Count);
	}

	[Fact]
	public void ChaptersOpenOnceTheChapterUnlockingThemIsWon()
	{
		Start();
		var chapters = DependencyInjector.Resolve<Custom.ChapterManager>();
		// Chapter 0 holds stages 1 to 5, and one successful try on stage 5 unlocks chapter 1 and
		// makes it the last unlocked chapter.
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, chapters.GetStages(0).ConvertAll(s => s.id));
		Assert.Equal((true, false, 0), (chapters.IsChapterUnlocked(0), chapters.IsChapterUnlocked(1), chapters.GetLastUnlockedChapterId()));
		Save<StageStatisticsSaveData>().successfulTries[5] = 1;
		Assert.Equal((true, false, 1), (chapters.IsChapterUnlocked(1), chapters.IsChapterUnlocked(2), chapters.GetLastUnlockedChapterId()));
	}

	[Fact]
	public void SyncRewardIsGivenOnceUntilReset()
	{
		Start();
		// The sync reward pays 5000 cash and 10 gold once; a second try gives false and pays
		// nothing until Reset, after which it pays again, bringing cash to 10000.
		Assert.True(FacebookSyncReward.TryGiveRewardAndShowRewardWindow(Owner));
		var window = Owner.Get<UISyncRewardModalPanel>();
		Assert.Equal(("5000", "10"), (window.moneyText.text, window.goldText.text));
		Assert.False(FacebookSyncReward.TryGiveRewardAndShowRewardWindow(Owner));
		Assert.Equal((5000, 10), (Money.totalMoney, Money.totalGold));
		FacebookSyncReward.Reset();
		Assert.True(FacebookSyncReward.TryGiveRewardAndShowRewardWindow(Owner));
		Assert.Equal(10000, Money.totalMoney);
	}

	[Fact]
	public void BannersOpenTheShopOnTheirTab()
	{
		Start();
		// The cash banner hides itself on Link, yet when clicked it still opens the shop on the
		// Reward tab.
		var cash = Boot.Spawn<CashForFreeBanner>();
		cash.Link(Owner);
		Assert.False(cash.gameObject.activeSelf);
		cash.OnClick();
		Assert.Equal(StoreItemType.Reward, Owner.Get<UIShopContext>().storeItemType);
		var containers = Boot.Spawn<ContainersBanner>();
		containers.Link(Owner);
		Assert.True(containers.gameObject.activeSelf);
		containers.OnClick();
		Assert.Equal(StoreItemType.Containers, Owner.Get<UIShopContext>().storeItemType);
	}

	[Fact]
	public void ContainerImageShowsTheSpriteOfItsType()
	{
		Start();
		var image = Boot.Spawn<ContainerImage>();
		image.sprites = new[] { Resources.Load<Sprite>("a"), Resources.Load<Sprite>("b"), Resources.Load<Sprite>("c") };
		// Epic takes the third sprite, as the rare card took the second.
		image.Set(ContainerType.Epic);
		Assert.Same(image.sprites[2], image.image.sprite);
	}

	[Fact]
	public void InventoryRewardItemShowsItsItemInAPooledCard()
	{
		Start();
		var item = InventoryUtils.Create("car_part_Turbo_3", 2);
		// The reward item draws its card from a pool built on one spawned view.
		var reward = new InventoryRewardItem(item, new TemplatePool<InventoryRewardItemView>(Boot.Spawn<InventoryRewardItemView>()));
		var view = (InventoryRewardItemView)reward.GetCard();
		view.Set(reward, Owner);
		Assert.Same(item.GetIcon(), reward.GetIcon());
		Assert.Same(view.background.sprite, reward.GetBackground());
		// The count of 2 goes into the description, while the nested card's count badge stays
		// hidden.
		Assert.Equal("2 car parts", view.itemDescription.text);
		Assert.False(view.container.GetComponentInChildren<InventoryItemCard>().countBadge.container.activeSelf);
	}
}
