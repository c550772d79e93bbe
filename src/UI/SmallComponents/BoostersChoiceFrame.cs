using System.Collections.Generic;
using DB.Meta;
using UnityEngine;

namespace UI.SmallComponents
{
	/// <summary>
	/// Boosters bought with gold for the coming race; their gold is given back when the race is
	/// not started.
	/// </summary>
	public class BoostersChoiceFrame : MonoBehaviour
	{
		readonly List<int> m_boughtBoosterPrices = new List<int>();

		public void LinkBoostersInfo(ContextOwner owner, StageMetaGrom stage)
		{
			m_boughtBoosterPrices.Clear();
		}

		/// <summary>
		/// Booster button handler.
		/// </summary>
		public void OnBuyBooster(int goldPrice)
		{
			if (DI.DependencyInjector.Resolve<MoneyManager>().SubGold(goldPrice)) m_boughtBoosterPrices.Add(goldPrice);
		}

		public void ReturnAllSelectedBoosters()
		{
			MoneyManager moneyManager = DI.DependencyInjector.Resolve<MoneyManager>();
			m_boughtBoosterPrices.ForEach(price => moneyManager.AddGold(price));
			m_boughtBoosterPrices.Clear();
		}

		public bool HasPlayerBoughtAnyBoosters()
		{
			return m_boughtBoosterPrices.Count > 0;
		}
	}
}
