using System;

namespace DB.Meta
{
	/// <summary>
	/// Upgrade values of a car; an upgrade applies itself to one of its descriptions.
	/// </summary>
	[Serializable]
	public class CarUpgradeInfo
	{
		[Serializable]
		public class UpgradeDesc
		{
			public float rating;
		}
	}
}
