/*
 * A reward's coins, gold, experience and item chances, with helpers that scale and round the
 * coins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DB.Meta.SmallSerializables
{
	/// <summary>
	/// Coins, gold, experience and item chances granted as one reward.
	/// </summary>
	[Serializable]
	public class DropReward
	{
		public int actualCoins;
		public int actualGold;
		public int actualExperience;
		public List<ItemChance> items = new List<ItemChance>();
		public SpecialRaceVIPReward specialRaceVIPReward;

		public DropReward()
		{
		}

		public DropReward(int coins, int gold, int experience)
		{
			actualCoins = coins;
			actualGold = gold;
			actualExperience = experience;
		}

		/// <summary>
		/// Shallow copy: the clone shares the items list and the VIP reward with this one.
		/// </summary>
		public DropReward Clone()
		{
			return (DropReward)MemberwiseClone();
		}

		public void SetGold(int gold)
		{
			actualGold = gold;
		}

		public void SetExperience(int experience)
		{
			actualExperience = experience;
		}

		public void SetFarmingRatio(float ratio)
		{
			// Example: 250 coins at ratio 1.3 gives 325; exact halves round to the even integer.
			actualCoins = Mathf.RoundToInt(actualCoins * ratio);
		}

		public void RoundUpCoins(int step)
		{
			// Rounds up to a multiple of step: 230 with step 50 gives 250.
			actualCoins = Mathf.CeilToInt(actualCoins / (float)step) * step;
		}

		public List<ItemChance> GetItemChances()
		{
			return items;
		}
	}
}
