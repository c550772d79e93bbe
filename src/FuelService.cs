using DG.Tweening;
using SaveData;
using UnityEngine;

/// <summary>
/// The fuel tank, kept in FuelSaveData as the fuel spent since it was last full.
/// </summary>
public class FuelService
{
	const int TANK_CAPACITY = 10;

	readonly FuelSaveData m_data;

	public FuelService(SaveDataProxy saveDataProxy)
	{
		m_data = saveDataProxy.Get<FuelSaveData>();
	}

	public bool isFuelFull => m_data.spent <= 0;

	public bool HasFuel(int value) => m_data.spent + value <= TANK_CAPACITY;

	/// <summary>
	/// Spends the fuel when the tank holds that much.
	/// </summary>
	public bool TrySpendFuel(int value)
	{
		if (!HasFuel(value))
		{
			return false;
		}

		m_data.SetSpent(m_data.spent + value);
		return true;
	}

	public void RestoreFullFuel()
	{
		m_data.SetSpent(0);
	}

	/// <summary>
	/// Pulses the target once to draw the eye to the refill.
	/// </summary>
	public static void PlayFuelIncrementEffect(RectTransform target)
	{
		target.DOKill();
		DOTween.To(() => target.localScale.x, value => target.localScale = Vector3.one * value, 1.2f, 0.25f)
			.SetLoops(2, LoopType.Yoyo)
			.SetTarget(target);
	}
}
