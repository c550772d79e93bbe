using System;
using System.Collections.Generic;
using System.Linq;
using DB.Meta;
using DB.Meta.SmallSerializables;

namespace SaveData
{
	/// <summary>
	/// Per container, one index generator per cell: a bag holding each item index as many times as
	/// its weight, drawn without putting back and refilled when empty, so the rolls keep their odds
	/// across openings and restarts.
	/// </summary>
	[Serializable]
	public class ContainerStateSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public List<ContainerState> states = new List<ContainerState>();

		public ContainerState GetOrCreate(ContainerMetaGrom containerMeta)
		{
			ContainerState state = states.Find(s => s.stringId == containerMeta.stringId);
			if (state == null)
			{
				state = new ContainerState { stringId = containerMeta.stringId };
				states.Add(state);
			}
			Actualize(state.indexGenerators, containerMeta.cellGenerators);
			return state;
		}

		/// <summary>
		/// Makes the generators match the cells (count and weights); returns whether any changed.
		/// </summary>
		public static bool Actualize(List<IndexGenerator> generators, List<ContainerCellGenerator> cells)
		{
			bool changed = generators.Count != cells.Count;
			if (generators.Count > cells.Count)
				generators.RemoveRange(cells.Count, generators.Count - cells.Count);
			for (int i = 0; i < cells.Count; i++)
			{
				List<int> weights = cells[i].items.ConvertAll(item => item.weight);
				if (i < generators.Count && generators[i].weights.SequenceEqual(weights))
					continue;
				if (i < generators.Count)
					generators[i] = new IndexGenerator { weights = weights };
				else
					generators.Add(new IndexGenerator { weights = weights });
				changed = true;
			}
			return changed;
		}

		public void Save()
		{
			DataInvalidatedEvent.Call(this);
		}

		[Serializable]
		public class ContainerState
		{
			public string stringId;
			public List<IndexGenerator> indexGenerators = new List<IndexGenerator>();
		}

		[Serializable]
		public class IndexGenerator
		{
			public List<int> weights = new List<int>();
			public List<int> bag = new List<int>();

			public int GenerateNext()
			{
				if (bag.Count == 0)
				{
					for (int i = 0; i < weights.Count; i++)
						for (int j = 0; j < weights[i]; j++)
							bag.Add(i);
				}
				if (bag.Count == 0)
					return -1;
				int pick = UnityEngine.Random.Range(0, bag.Count);
				int index = bag[pick];
				bag.RemoveAt(pick);
				return index;
			}
		}
	}
}
