using System;

namespace SaveData
{
	/// <summary>
	/// The player's on-screen control layout.
	/// </summary>
	[Serializable]
	public class InputControlProfile : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;
	}
}
