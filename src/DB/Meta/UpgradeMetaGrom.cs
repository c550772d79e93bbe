using System;

namespace DB.Meta
{
	[Serializable]
	public class UpgradeMetaGrom
	{
		public static readonly UpgradeName[] genuineUpgradeNames = (UpgradeName[])Enum.GetValues(typeof(UpgradeName));
		public static UpgradeName[] currentlyAvailableUpgrades => genuineUpgradeNames;
	}
}
