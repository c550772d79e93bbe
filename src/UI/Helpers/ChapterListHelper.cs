/*
 * Builds the ordered chapter id list. It starts at race chain 0 and keeps finding the chain whose
 * unlockedBy list contains an entry for the previous chain id, stopping when none matches.
 */
using System.Collections.Generic;
using DB;
using DB.Meta;
using DB.Meta.SmallSerializables;

namespace UI.Helpers
{
	public class ChapterListHelper
	{
		readonly List<int> m_chapterIdList = new List<int>();
		public int chaptersCount => m_chapterIdList.Count;
		public List<int> chapterIdList => m_chapterIdList;

		public ChapterListHelper()
		{
			m_chapterIdList = new List<int>();

			BaseModel model = DI.DependencyInjector.Resolve<BaseModel>();
			List<RaceChainMetaGrom> chapters = model.QueryAll<RaceChainMetaGrom>();

			RaceChainMetaGrom chapter = model.GetById<RaceChainMetaGrom>(0);
			while (chapter != null)
			{
				m_chapterIdList.Add(chapter.id);
				// Find follows only the first successor of each chapter; chain data must not form
				// a cycle, or this loop never ends.
				chapter = chapters.Find(
					chap => chap.unlockedBy.Contains(new RaceChainUnlockData
					{
						raceChainId = chapter.id
					}));
			}
		}
	}
}
