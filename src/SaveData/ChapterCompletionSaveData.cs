/*
 * Records the chapters whose reward events are done; each change raises the save event.
 */
using System;
using System.Collections.Generic;

namespace SaveData
{
	[Serializable]
	public class ChapterCompletionSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public List<int> rewardedChapterIds = new List<int>();

		public bool IsRewardEventCompleted(int chapterId)
		{
			return rewardedChapterIds.Contains(chapterId);
		}

		public void SetRewardEventCompleted(int chapterId)
		{
			// No duplicate check, so repeated calls list the id again.
			rewardedChapterIds.Add(chapterId);
			DataInvalidatedEvent.Call(this);
		}
	}
}
