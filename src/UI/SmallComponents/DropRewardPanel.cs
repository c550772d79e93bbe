using DB.Meta.SmallSerializables;
using TMPro;
using UnityEngine;

namespace UI.SmallComponents
{
	/// <summary>
	/// Shows the coins and gold of a reward.
	/// </summary>
	public class DropRewardPanel : MonoBehaviour
	{
		public TextMeshProUGUI coinsText;
		public TextMeshProUGUI goldText;

		public void Link(ContextOwner owner, DropReward reward)
		{
			UIUtils.SetText(coinsText, reward.actualCoins.FormatCash());
			UIUtils.SetText(goldText, reward.actualGold.FormatNumber());
		}
	}
}
