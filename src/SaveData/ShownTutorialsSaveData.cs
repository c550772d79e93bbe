/*
 * Saved tutorial progress: which keys were shown and started, plus a flag that can only be turned
 * on.
 */
using System;
using System.Collections.Generic;

namespace SaveData
{
	[Serializable]
	public class ShownTutorialsSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public bool fastControlsButtonHasClicked { get; private set; }
		public List<TutorialKeys> shown = new List<TutorialKeys>();
		public List<TutorialKeys> started = new List<TutorialKeys>();

		public void SetFastControlsButtonHasClicked()
		{
			// Nothing turns the flag back off.
			fastControlsButtonHasClicked = true;
			DataInvalidatedEvent.Call(this);
		}

		public bool IsShown(TutorialKeys key)
		{
			return shown.Contains(key);
		}

		public void SetShown(TutorialKeys key)
		{
			// A key already listed is skipped, and then no save event fires.
			if (!shown.Contains(key))
			{
				shown.Add(key);
				DataInvalidatedEvent.Call(this);
			}
		}

		public bool IsStarted(TutorialKeys key)
		{
			return started.Contains(key);
		}

		public void SetStarted(TutorialKeys key)
		{
			if (!started.Contains(key))
			{
				started.Add(key);
				DataInvalidatedEvent.Call(this);
			}
		}
	}
}
