/*
 * Serializable save record with the player's name and avatar name.
 */
using System;

namespace SaveData
{
	[Serializable]
	public class UserProfileSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public string name;
		public string avatarName;
	}
}
