using System;

namespace SaveData
{
	/// <summary>
	/// isOn stays null until the player chooses, so the device default applies.
	/// </summary>
	[Serializable]
	public class EveryplaySaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public bool? isOn { get; private set; }
		public bool inited { get; private set; }

		public void SetIsOnState(bool isOn)
		{
			this.isOn = isOn;
			DataInvalidatedEvent.Call(this);
		}

		public void SetInitState(bool inited)
		{
			this.inited = inited;
			DataInvalidatedEvent.Call(this);
		}
	}
}
