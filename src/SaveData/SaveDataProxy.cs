namespace SaveData
{
	/// <summary>
	/// The way to the save data: each one is created on first use and kept by the manager.
	/// </summary>
	public class SaveDataProxy
	{
		public readonly SaveDataManager saveDataManager = new SaveDataManager();

		public T Get<T>() where T : ISaveData, new()
		{
			return saveDataManager.Get<T>();
		}
	}
}
