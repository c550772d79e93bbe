using DB;
using DB.Meta;
using DB.Meta.NonStatic;
using DB.Meta.SmallSerializables;
using SpecialRaces;

/// <summary>
/// Rewards of the last race by its result.
/// </summary>
public static class RewardManager
{
	/// <summary>
	/// A special stage gives its own reward, another stage its drop, without gold after the first
	/// win; a loss gives nothing.
	/// </summary>
	public static DropReward GetRewardByResult(bool win, RaceType raceType, bool firstRace)
	{
		if (!win) return new DropReward();
		SpecialRaceStageData specialStage = SpecialRace.GetLastSpecialStage(raceType);
		if (specialStage != null) return specialStage.reward.Clone();
		StageDropMetaGrom drop = DI.DependencyInjector.Resolve<BaseModel>().GetById<StageDropMetaGrom>(RaceContextData.lastStage.id);
		DropReward reward = drop != null ? drop.reward.Clone() : new DropReward();
		if (!firstRace) reward.SetGold(0);
		return reward;
	}
}
