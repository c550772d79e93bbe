using System;
using System.Collections.Generic;
using Prefs;

namespace SaveData
{
	/// <summary>
	/// The cars the player owns and each car's settings.
	/// </summary>
	[Serializable]
	public class PlayerCarsSaveData : ISaveData
	{
		public event Action<ISaveData> DataInvalidatedEvent;

		public List<int> purchasedCarIds = new List<int>();
		public Dictionary<int, PlayerCarPrefs> settings = new Dictionary<int, PlayerCarPrefs>();

		public bool IsCarPurchased(int carId)
		{
			return purchasedCarIds.Contains(carId);
		}

		public void SetCarPurchased(int carId, bool purchased)
		{
			purchasedCarIds.Remove(carId);
			if (purchased)
				purchasedCarIds.Add(carId);
			DataInvalidatedEvent.Call(this);
		}

		/// <summary>
		/// A car shows in the garage once the player owns it.
		/// </summary>
		public bool IsCarVisible(int carId)
		{
			return IsCarPurchased(carId);
		}

		public PlayerCarPrefs GetSettingsForCar(int carId)
		{
			return settings.TryGetValue(carId, out PlayerCarPrefs prefs) ? prefs : new PlayerCarPrefs();
		}

		public void SetSettingsForCar(int carId, PlayerCarPrefs prefs)
		{
			settings[carId] = prefs;
			DataInvalidatedEvent.Call(this);
		}
	}
}
