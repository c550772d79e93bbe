/*
 * Grants the one-time reward for reaching a player level. GrantReward marks the level as rewarded
 * in the experience save data before it looks up the level's drop row, so a level with no row is
 * still marked and is not tried again. When the row has a drop reward, its coins and gold go to
 * the money manager and any rolled items go to the inventory, and fuel is then refilled. It
 * returns the row's drop reward, or null when the level was already rewarded or has no row.
 */
using System.Collections.Generic;
using DB;
using DB.Meta;
using DB.Meta.SmallSerializables;
using DI;
using SaveData;

namespace Command
{
    public class LevelUpRewardCommand
    {
        public static DropReward GrantReward(int level, out List<InventoryItem> generatedItems)
        {
            // The out parameter must be assigned on every path. It stays null unless items were
            // rolled.
            generatedItems = null;

            SaveDataProxy proxy = DependencyInjector.Resolve<SaveDataProxy>();
            ExperienceSaveData experienceData = proxy.Get<ExperienceSaveData>();

            if (!experienceData.IsLevelRewarded(level))
            {
                experienceData.SetLevelRewarded(level);

                BaseModel model = DependencyInjector.Resolve<BaseModel>();

                var levelupDropAll = model.QueryAll<PlayerLevelUpDropMetaGrom>();

                // Linear search over all rows, where the first row whose id equals the level wins.
                PlayerLevelUpDropMetaGrom levelupDrop = levelupDropAll.Find(target =>
                {
                    return target.id == level;
                });
                

                if (levelupDrop == null)
                {
                    return null;
                }

                if (levelupDrop.dropReward != null)
                {
                    DropReward levelupReward = levelupDrop.dropReward;

                    MoneyManager manager = DependencyInjector.Resolve<MoneyManager>();
                    manager.AddMoney(levelupReward.actualCoins, MoneyManager.MoneyIncreasedReason.LevelUp);
                    manager.AddGold(levelupReward.actualGold, MoneyManager.MoneyIncreasedReason.LevelUp);

                    List<ItemChance> itemChances = levelupReward.GetItemChances();
                    Inventory inventory = DependencyInjector.Resolve<Inventory>();
                    if (itemChances != null && itemChances.Count > 0)
                    {
                        // Passes the rolled list back to the caller through the out parameter even
                        // when it is empty.
                        generatedItems = InventoryUtils.GenerateItems(itemChances, null);
                        if (generatedItems != null && generatedItems.Count > 0)
                        {
                            inventory.AddItems(generatedItems);
                        }                        
                    }
                }

                // Fuel is refilled whenever the row exists, even if its dropReward is null.
                FuelService refuelingService = DependencyInjector.Resolve<FuelService>();
                refuelingService.RestoreFullFuel();

                return levelupDrop.dropReward;
            }

            return null;
        }
    }
}
