using System.Collections.Generic;
using DB;
using DB.Meta;
using SaveData;
using UI.Helpers;

namespace Custom
{
	/// <summary>
	/// Chapters (race chains): their stages, and which are open to the player.
	/// </summary>
	public class ChapterManager
	{
		public List<StageMetaGrom> GetStages(int chapterId)
		{
			var model = DI.DependencyInjector.Resolve<BaseModel>();
			var stages = model.QueryAll<StageMetaGrom>().FindAll(stage => stage.raceChainId == chapterId);
			stages.Sort((a, b) => a.order - b.order);

			return stages;
		}

		/// <summary>
		/// A chapter opens once a chapter it is unlocked by is completed (its last stage won); the
		/// first chapter is unlocked by none.
		/// </summary>
		public bool IsChapterUnlocked(int chapterId)
		{
			var model = DI.DependencyInjector.Resolve<BaseModel>();
			var chapter = model.GetById<RaceChainMetaGrom>(chapterId);

			return chapter != null && (chapter.unlockedBy.Count == 0 || chapter.unlockedBy.Exists(data => IsChapterCompleted(data.raceChainId)));
		}

		bool IsChapterCompleted(int chapterId)
		{
			var stages = GetStages(chapterId);
			var statistics = DI.DependencyInjector.Resolve<SaveDataProxy>().Get<StageStatisticsSaveData>();

			return stages.Count > 0 && statistics.GetNumberOfSuccessfullTries(stages[stages.Count - 1].id) > 0;
		}

		public int GetLastUnlockedChapterId()
		{
			return new ChapterListHelper().chapterIdList.FindLast(IsChapterUnlocked);
		}
	}
}
