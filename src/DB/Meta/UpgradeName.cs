/*
 * Upgrade types. Each value is one entry of genuineUpgradeNames, so each counts toward car rating.
 */
namespace DB.Meta
{
	public enum UpgradeName
	{
		PistonBlock,
		Turbo,
		Gearbox,
		Tires
	}
}
