using System;
using System.Collections.Generic;

namespace SaveData
{
	/// <summary>
	/// Per stage id: tries, successful tries and the best finish rank (stars).
	/// </summary>
	[Serializable]
	public class StageStatisticsSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public Dictionary<int, int> tries = new Dictionary<int, int>();
		public Dictionary<int, int> successfulTries = new Dictionary<int, int>();
		public Dictionary<int, int> finishRanks = new Dictionary<int, int>();

		public void SetNumberOfTries(int stageId, int count)
		{
			tries[stageId] = count;
			DataInvalidatedEvent.Call(this);
		}

		/// <summary>
		/// A win counts as a successful try; the best finish rank is kept.
		/// </summary>
		public void AddResult(int stageId, int finishRank)
		{
			if (finishRank == 1)
			{
				successfulTries[stageId] = GetNumberOfSuccessfullTries(stageId) + 1;
			}
			int bestRank = GetFinishRankOnStage(stageId);
			finishRanks[stageId] = bestRank == 0 ? finishRank : Math.Min(bestRank, finishRank);
			DataInvalidatedEvent.Call(this);
		}

		public int GetNumberOfTries(int stageId)
		{
			return tries.TryGetValue(stageId, out int count) ? count : 0;
		}

		public int GetNumberOfSuccessfullTries(int stageId)
		{
			return successfulTries.TryGetValue(stageId, out int count) ? count : 0;
		}

		public int GetFinishRankOnStage(int stageId)
		{
			return finishRanks.TryGetValue(stageId, out int rank) ? rank : 0;
		}
	}
}
