using System.Collections.Generic;
using DB;
using DB.Meta;
using SaveData;

namespace UI.Helpers
{
	/// <summary>
	/// Stages of a race chain and their progress.
	/// </summary>
	public static class StagesAvailability
	{
		public static List<StageMetaGrom> GetChainStageList(BaseModel model, int raceChainId)
		{
			List<StageMetaGrom> stages = model.QueryAll<StageMetaGrom>().FindAll(stage => stage.raceChainId == raceChainId);
			stages.Sort((s1, s2) => s1.order - s2.order);
			return stages;
		}

		public static bool IsCompleted(StageMetaGrom stage)
		{
			return GetStatistics().GetNumberOfSuccessfullTries(stage.id) > 0;
		}

		/// <summary>
		/// A stage never raced is new.
		/// </summary>
		public static bool IsNew(StageMetaGrom stage)
		{
			return GetStatistics().GetNumberOfTries(stage.id) == 0;
		}

		static StageStatisticsSaveData GetStatistics()
		{
			return DI.DependencyInjector.Resolve<SaveDataProxy>().Get<StageStatisticsSaveData>();
		}
	}
}
