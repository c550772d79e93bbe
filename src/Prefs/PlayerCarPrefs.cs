using System;
using DB.Meta;

namespace Prefs
{
	/// <summary>
	/// Settings of one player car.
	/// </summary>
	[Serializable]
	public class PlayerCarPrefs
	{
		public CarColorMetaGrom customColor;
		public CarUpgrades upgrades = new CarUpgrades();

		public void SetCustomColor(CarColorMetaGrom color)
		{
			customColor = color;
		}
	}
}
