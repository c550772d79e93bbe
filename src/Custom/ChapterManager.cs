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
		/// A chapter opens when one of the chapters it is unlocked by is completed; the first has
		/// none and is always open.
		/// </summary>
		public bool IsChapterUnlocked(int chapterId)
		{
			var model = DI.DependencyInjector.Resolve<BaseModel>();
			var chapter = model.GetById<RaceChainMetaGrom>(chapterId);
			var completion = DI.DependencyInjector.Resolve<SaveDataProxy>().Get<ChapterCompletionSaveData>();

			return chapter != null && (chapter.unlockedBy.Count == 0 || chapter.unlockedBy.Exists(data => completion.IsChapterCompleted(data.raceChainId)));
		}

		public int GetLastUnlockedChapterId()
		{
			return new ChapterListHelper().chapterIdList.FindLast(IsChapterUnlocked);
		}
	}
}
