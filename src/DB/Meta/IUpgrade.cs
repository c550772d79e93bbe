/*
 * Lists store item categories and declares the upgrade contract. Each upgrade exposes an id, a
 * level, a credit cost and its base data.
 */
namespace DB.Meta
{
    public enum StoreItemType
    {
        Common = 0,
        Soft,
        Hard,
        Fuel,
        Special,
        Reward,
        Containers,
        Mechanics,
        FreeRaceStages,
        VIP,
        CarUpgradesPack
    }

    public interface IUpgrade
    {
        int             id { get; }
        int             upgradeLevelInterfaceGetter { get; }
        int             creditsCostInterfaceGetter  { get; }
        UpgradeMetaGrom baseUpgradeData             { get; }
        /// <summary>
        /// Apply receives both a single upgrade description and the whole car upgrade info it is
        /// applied against.
        /// </summary>
        void            Apply(CarUpgradeInfo.UpgradeDesc target, CarUpgradeInfo upgradeInfo);
    }
}
