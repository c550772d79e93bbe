using System;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// Extra gold of a special race for VIP players.
	/// </summary>
	[Serializable]
	public class SpecialRaceVIPReward
	{
		public bool IsCanBeGrantedNext()
		{
			return DI.DependencyInjector.Resolve<VIPService>().vipLevel > 0;
		}
	}
}
