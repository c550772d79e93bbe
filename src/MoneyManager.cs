/*
 * Reads and changes the coin and gold balances in MoneySaveData, always writing both through Set
 * so one save event covers each change.
 */
using SaveData;

/// <summary>
/// Coins (money) and gold, kept in MoneySaveData; a payment larger than the balance is refused.
/// </summary>
public class MoneyManager
{
	public enum MoneyIncreasedReason
	{
		Other,
		Loot,
		LevelUp,
		SyncReward,
		CarSold
	}

	public enum MoneyDecreasedReason
	{
		Other,
		Shop,
		BoughtCar,
		CarPainted
	}

	readonly MoneySaveData m_data;

	public MoneyManager(SaveDataProxy saveDataProxy)
	{
		m_data = saveDataProxy.Get<MoneySaveData>();
	}

	public int totalMoney => m_data.money;
	public int totalGold => m_data.gold;

	public void AddMoney(int value, MoneyIncreasedReason reason = MoneyIncreasedReason.Other)
	{
		m_data.Set(m_data.money + value, m_data.gold);
	}

	public void AddGold(int value, MoneyIncreasedReason reason = MoneyIncreasedReason.Other)
	{
		m_data.Set(m_data.money, m_data.gold + value);
	}

	public bool SubMoney(int value, MoneyDecreasedReason reason = MoneyDecreasedReason.Other)
	{
		// Example: with a balance of 100, SubMoney(150) returns false and changes nothing, while
		// SubMoney(100) leaves 0.
		if (value > m_data.money)
		{
			return false;
		}

		m_data.Set(m_data.money - value, m_data.gold);
		return true;
	}

	public bool SubGold(int value, MoneyDecreasedReason reason = MoneyDecreasedReason.Other)
	{
		if (value > m_data.gold)
		{
			return false;
		}

		m_data.Set(m_data.money, m_data.gold - value);
		return true;
	}
}
