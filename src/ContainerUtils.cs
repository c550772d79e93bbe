/*
 * Generates, previews and opens loot containers. A roll walks each cell of a container's meta and
 * asks that container's saved index generator for the next item index. It creates the item and
 * passes it through FilterContainerItem, so car drawings the player can't use become soft
 * currency. The generator state is saved after every roll, so sequences carry on across sessions.
 * ActualizeContainerStates keeps the saved states in line with the current meta. Held containers
 * are opened either through queued world-map events or directly through a pushed opening context.
 */
using System;
using System.Collections.Generic;
using DB;
using DB.Enums;
using DB.Meta;
using DB.Meta.SmallSerializables;
using DI;
using SaveData;
using UnityEngine;

public class ContainerUtils
{
	/// <summary>
	/// World map pop-up that opens one held container.
	/// </summary>
	public class ContainerOpeningEvent : WorldMapEventBase
	{
		/// <summary>
		/// The container's inventory string id. Its count is checked when the event runs, not when
		/// it is queued.
		/// </summary>
		readonly string m_stringId;

		public ContainerOpeningEvent(string stringId)
		{
			m_stringId = stringId;
			m_contextType = typeof(UIContainerOpeningContext);
		}

		public override void Activate()
		{
			// A container opened meanwhile leaves nothing to show, so the queue goes on at once.
			if (Inventory.instance.GetCount(m_stringId) > 0)
			{
				OpenContainer(contextOwner, m_stringId);
			}
			else
			{
				Completed();
			}
		}
	}

	public static void CheckContainersForOpen()
	{
		// Queues one opening event for each container stack held.
		foreach (var container in Inventory.instance.Get(InventoryItemType.Container))
		{
			GameNotifications.Add(new ContainerOpeningEvent(container.stringId), GameNotifications.PRIORITY_CONTAINER);
		}
	}

	public static Color GetContainerColor(ContainerType type)
	{
		// The container type's numeric value is used as the item level for the colour.
		return InventoryUtils.GetItemLevelColor((int)type);
	}

	private static ContainerStateSaveData GetContainerStateSaveData()
	{
		var manager = DependencyInjector.Resolve<SaveDataProxy>().saveDataManager;

		return manager.Get<ContainerStateSaveData>();
	}

	/// <summary>
	/// Drops saved states whose container meta no longer exists, and lets Actualize align each
	/// remaining state's generators with the meta's cells. It saves only when something changed.
	/// </summary>
	public static void ActualizeContainerStates()
	{
		var data = GetContainerStateSaveData();
		var needSave = false;

		for (var i = 0; i < data.states.Count; i++)
		{
			var state = data.states[i];
			var containerMeta = FindContainerMetaGrom(state.stringId);
			if (containerMeta == null)
			{
				// After RemoveAt the next state shifts into slot i, and i-- keeps it from being
				// skipped.
				data.states.RemoveAt(i--);
				needSave = true;
				continue;
			}

			needSave |= ContainerStateSaveData.Actualize(state.indexGenerators, containerMeta.cellGenerators);
		}

		if (needSave)
		{
			data.Save();
		}
	}

	public static GeneratedLoot Generate(string containerStringId, int count = 1)
	{
		var containerMetaGrom = FindContainerMetaGrom(containerStringId);

		return Generate(containerMetaGrom, count);
	}

	/// <summary>
	/// A null meta gives fallback items, type None and a source name that marks the fallback.
	/// Otherwise the container is rolled count times, and a count of 0 or less leaves the loot
	/// empty. The final filter runs on merged stacks: with 3 drawings still needed, two rolls of 2
	/// each pass one by one but merge to 4, and the last pass turns 1 into cash.
	/// </summary>
	public static GeneratedLoot Generate(ContainerMetaGrom containerMetaGrom, int count = 1)
	{
		var loot = new GeneratedLoot
		{
			type = containerMetaGrom != null ? containerMetaGrom.type : ContainerType.None
		};

		if (containerMetaGrom == null)
		{
			loot.SetItems(InventoryUtils.GenerateFallbackItems());
			loot.sourceName = "null container fallback";
			return loot;
		}

		loot.sourceName = containerMetaGrom.stringId;

		for (; count > 0; count--)
		{
			var itemsFromContainer = GenerateContainerItems(containerMetaGrom);
			loot.AddItems(itemsFromContainer);
		}

		loot.FilterAndCombineItems();

		return loot;
	}

	/// <summary>
	/// Lists every non-empty item of every cell with its chance from the cell, without advancing
	/// any generator or touching saved state. Partly converted drawings add a separate cash entry.
	/// The same item from several cells is merged, and the chances are summed.
	/// </summary>
	public static List<InventoryItem> PreviewAllContainerItems(ContainerMetaGrom containerMetaGrom, bool skipFilterWarning)
	{
		var results = new List<InventoryItem>();
		var cells = containerMetaGrom.cellGenerators;
		for (var i = 0; i < cells.Count; i++)
		{
			var cell = cells[i];
			var itemsInCell = cell.items;
			for (var j = 0; j < itemsInCell.Count; j++)
			{
				var item = itemsInCell[j];
				if (item.IsEmptyItem())
				{
					continue;
				}

				var generatedItem = InventoryUtils.Create(item.name, item.count, true);
				if (generatedItem != null)
				{
					generatedItem = FilterContainerItem(generatedItem, skipFilterWarning, out var extraCashItem);
					generatedItem.SetGachaChance(cell.CalcChance(j));
					results.Add(generatedItem);

					if (extraCashItem != null)
					{
						results.Add(extraCashItem);
					}
				}
			}
		}

		GeneratedLoot.CombineSameItems(results);

		return results;
	}

	/// <summary>
	/// A direct match returns its chance rounded. Otherwise, if the id carries a level, the
	/// random-part entry of that level is split evenly across the currently available upgrades. For
	/// example, 12 over 4 gives 3, and 3 over 4 gives 0.75, which is raised to 1. Returns 0 when
	/// nothing matches.
	/// </summary>
	public static int CalcContainerItemProbability(ContainerMetaGrom containerMeta, string stringId)
	{
		var all = PreviewAllContainerItems(containerMeta, false);
		var item = all.Find(i => i.stringId == stringId);
		var result = 0;

		if (item != null)
		{
			result = Mathf.RoundToInt(item.GetGachaCance());
		}
		else
		{
			var level = InventoryUtils.ExtractItem_Level(stringId);
			if (level != -1)
			{
				stringId = InventoryUtils.GetCarPartIdAsRandom(level);
				item = all.Find(i => i.stringId == stringId);
				if (item != null)
				{
					var divider = UpgradeMetaGrom.currentlyAvailableUpgrades.Length;
					var probabilityPerCarPart = item.GetGachaCance() / divider;

					result = probabilityPerCarPart < 1 ? 1 : Mathf.RoundToInt(probabilityPerCarPart);
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Generator i drives cell i, and GenerateNext advances its saved state. Out-of-range indexes
	/// and empty items produce nothing. Names are resolved through GenerateRandomIfNeed before
	/// creation.
	/// </summary>
	private static List<InventoryItem> GenerateContainerItems(ContainerMetaGrom containerMetaGrom)
	{
		var saveData = GetContainerStateSaveData();
		var containerState = saveData.GetOrCreate(containerMetaGrom);
		var results = new List<InventoryItem>();

		for (var i = 0; i < containerState.indexGenerators.Count; i++)
		{
			var nextIndex = containerState.indexGenerators[i].GenerateNext();
			var item = GetItemFromContainerCell(containerMetaGrom, i, nextIndex);
			if (item != null && !item.IsEmptyItem())
			{
				var invItem = InventoryUtils.Create(InventoryUtils.GenerateRandomIfNeed(item.name), item.count);
				if (invItem != null)
				{
					invItem = FilterContainerItem(invItem, false, out var extraCashItem);
					results.Add(invItem);

					if (extraCashItem != null)
					{
						results.Add(extraCashItem);
					}
				}
			}
		}

		if(results.Count == 0)
		{
			// A roll never comes back empty: the fallback item stands in when no cell produced
			// anything.
			results.Add(InventoryItem.Fallback);
		}

		// Saved after each roll so the advanced generator indexes are kept.
		saveData.Save();

		return results;
	}

	/// <summary>
	/// Turns drawings the player can't use into soft currency at the owned-car rate. Owned car: the
	/// whole stack. Otherwise only what exceeds remaining need: need 3, got 5 keeps 3 and yields 2
	/// * rate as extraCash.
	/// </summary>
	public static InventoryItem FilterContainerItem(InventoryItem item, bool skipFilterWarning, out InventoryItem extraCash)
	{
		extraCash = null;

		if(item.type == InventoryItemType.CarDrawing)
		{
			var carDrawing = item as InventoryItemCarDrawing;
			if(carDrawing != null)
			{
				var stackCount = 0;
				if(CarServiceManager.IsCarOwned(carDrawing.carId))
				{
					stackCount = item.count * CarDrawingsAndPartsUtils.GetOwnedCarDrawingCompensation();
					item = new InventoryItem(InventoryItemType.Soft, stackCount);
				}
				else
				{
					var max = CarDrawingsAndPartsUtils.GetDrawingsMaxCount(carDrawing.carId);
					var count = CarDrawingsAndPartsUtils.GetDrawingsCount(carDrawing.carId);
					var remained = max - count;
					if(remained < 0)
					{
						remained = 0;
					}
					var extra = item.count - remained;
					if(extra > 0)
					{
						stackCount = extra * CarDrawingsAndPartsUtils.GetOwnedCarDrawingCompensation();

						item.Remove(extra);
						var cash = new InventoryItem(InventoryItemType.Soft, stackCount);
						if(item.count == 0)
						{
							// If nothing is left the item itself becomes cash and extraCash stays
							// null.
							item = cash;
						}
						else
						{
							extraCash = cash;
						}
					}
				}
			}
		}

		return item;
	}

	/// <summary>
	/// Returns null for an out-of-range cell or item index, or when the cell has no item list.
	/// </summary>
	private static GenItem GetItemFromContainerCell(ContainerMetaGrom containerMetaGrom, int cellIndex, int itemIndex)
	{
		var cells = containerMetaGrom.cellGenerators;
		if (cellIndex < 0 || cellIndex >= cells.Count)
		{
			return null;
		}

		var items = containerMetaGrom.cellGenerators[cellIndex].items;
		if (items != null && itemIndex >= 0 && itemIndex < items.Count)
		{
			return items[itemIndex];
		}

		return null;
	}

	/// <summary>
	/// The meta lookup only validates the id. An unknown id is logged and returns null, and nothing
	/// is added.
	/// </summary>
	public static InventoryItemContainer GenerateContainerToInventory(string containerStringId)
	{
		var containerMetaGrom = FindContainerMetaGrom(containerStringId);
		if (containerMetaGrom == null)
		{
			Trace.LogError("Not found containerId: " + containerStringId);
			return null;
		}

		var resultContainer = InventoryUtils.CreateContainer(containerStringId);
		Inventory.instance.Add(resultContainer);

		return resultContainer;
	}

	public static ContainerMetaGrom FindContainerMetaGrom(string containerStringId)
	{
		// A null or empty id returns null without resolving the model.
		if (containerStringId.IsNullOrEmtpy())
		{
			return null;
		}

		var model = DependencyInjector.Resolve<BaseModel>();
		return model.Get<ContainerMetaGrom>(c => c.stringId == containerStringId);
	}

	public static List<ContainerMetaGrom> GetAllUserContainers()
	{
		var model = DependencyInjector.Resolve<BaseModel>();
		// Keeps containers whose ids are 1 to 8 inclusive.
		return model.QueryAll<ContainerMetaGrom>().FindAll(c => c.id >= 1 && c.id <= 8);
	}

	/// <summary>
	/// Unlike FindContainerMetaGrom, this has no empty-id check. It returns the first container
	/// with a matching string id.
	/// </summary>
	public static ContainerMetaGrom GetContainerMeta(string stringId)
	{
		var model = DependencyInjector.Resolve<BaseModel>();
		return model.QueryAll<ContainerMetaGrom>().Find(c => c.stringId == stringId);
	}

	public static string GetNameTag(ContainerType type)
	{
		return "#ui_container_" + (int)type;
	}

	public static ContainerType GetContainerType(string containerStringId)
	{
		var meta = FindContainerMetaGrom(containerStringId);

		return meta != null ? meta.type : ContainerType.None;
	}

	/// <summary>
	/// Groups chapters into blocks of chapterStep, numbered from 1, which is the 1-based chapter
	/// divided by the step and rounded up. For example, with step 5, chapter ids 0 to 4 give pack 1
	/// and 5 gives pack 2. The pack is then clamped to 1..12.
	/// </summary>
	public static string MakePrePackContainerNameForChapter(int chapterId, int chapterStep = 5)
	{
		var chapterNumber = chapterId + 1;
		var remainder = chapterNumber % chapterStep;
		var extra = remainder == 0 ? 0 : 1;
		var containerIndex = chapterNumber / chapterStep + extra;
		return ContainerIDs.GetContainerPrePack_1_52(containerIndex);
	}

	public static void SilentOpenAllContainerToInventory()
	{
		var containers = Inventory.instance.Get(InventoryItemType.Container);
		if (containers.Count > 0)
		{
			// The length is read once before the loop, and entries that are not container items
			// are skipped.
			for (int i = 0, length = containers.Count; i < length; i++)
			{
				var container = containers[i] as InventoryItemContainer;
				if (container != null)
				{
					container.SilentOpenAll();
				}
			}
		}
	}

	public static StoreItemMetaGrom FindStoreItem(ContainerMetaGrom container)
	{
		var model = DependencyInjector.Resolve<BaseModel>();

		// Finds the store entry that sells this container, matched on the container's numeric id.
		return model.Get<StoreItemMetaGrom>(item => item.itemType == StoreItemType.Containers && item.container == container.id);
	}

	public static void OpenContainer(ContextOwner contextOwner, string stringId)
	{
		OpenContainer(contextOwner, GetContainerMeta(stringId));
	}
	/// <summary>
	/// Pushes the opening context only when at least one of this container is held. Otherwise it
	/// does nothing.
	/// </summary>
	public static void OpenContainer(ContextOwner contextOwner, ContainerMetaGrom container)
	{
		var inventory = Inventory.instance;
		var containerItem = inventory.Find(item => item.stringId == container.stringId);
		if (containerItem != null && containerItem.count > 0)
		{
			var containerOpeningContext = contextOwner.Push<UIContainerOpeningContext>();
			containerOpeningContext.LinkAndOpen(contextOwner, container, false);
		}
	}
}
