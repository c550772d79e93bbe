using System;
using GromDatabase;

namespace DB.Meta
{
	/// <summary>
	/// One level of an upgrade type: its price, the rating it adds and its setup time in seconds.
	/// </summary>
	[Serializable]
	public class UpgradeMetaGrom : IDbItem, IUpgrade
	{
		public static readonly UpgradeName[] genuineUpgradeNames = (UpgradeName[])Enum.GetValues(typeof(UpgradeName));
		public static UpgradeName[] currentlyAvailableUpgrades => genuineUpgradeNames;

		public UpgradeName upgradeName;
		public int level;
		public int creditsCost;
		public float rating;
		public float actualSetupTime;

		public int id { get; set; }
		public int upgradeLevelInterfaceGetter => level;
		public int creditsCostInterfaceGetter => creditsCost;
		public UpgradeMetaGrom baseUpgradeData => this;

		public void Apply(CarUpgradeInfo.UpgradeDesc target, CarUpgradeInfo upgradeInfo)
		{
			target.rating += rating;
		}
	}
}
