using System;

namespace SaveData
{
	[Serializable]
	public class ShownTutorialsSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public bool fastControlsButtonHasClicked { get; private set; }

		public void SetFastControlsButtonHasClicked()
		{
			fastControlsButtonHasClicked = true;
			DataInvalidatedEvent.Call(this);
		}
	}
}
