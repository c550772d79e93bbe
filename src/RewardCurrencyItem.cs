/*
 * Shows a reward's coin and gold amounts in their labels.
 */
using TMPro;
using UnityEngine;

public class RewardCurrencyItem : MonoBehaviour
{
	public TextMeshProUGUI coinsText;
	public TextMeshProUGUI goldText;

	/// <summary>
	/// A currency not given is hidden.
	/// </summary>
	public void Set(int coins, int gold)
	{
		UIUtils.SetText(coinsText, coins.FormatCash());
		UIUtils.SetText(goldText, gold.FormatCash());
		// A zero or negative amount hides its label, though its text is still set.
		UIUtils.SetActive(coinsText, coins > 0);
		UIUtils.SetActive(goldText, gold > 0);
	}
}
