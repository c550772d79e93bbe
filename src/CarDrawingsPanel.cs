/*
 * Shows a car's drawing progress as a localized prefix plus current/max, or an empty-state tag
 * when none are held. It lights a notifier once the drawings are collected, and on click passes
 * the stored car id to TryGetCar.
 */
using DynamicModels;
using TMPro;
using UI.SmallComponents;
using UnityEngine;

public class CarDrawingsPanel : MonoBehaviour
{
	public TextMeshProUGUI countText;
	public GameObject collectedNotifier;

	private CarSelection m_carSelection;
	private int m_currentCount;
	private int m_maxCount;
	private ContextOwner m_owner;
	private int m_carId;

	public string prefixTag = "#ui_collected";
	public string emptyTag = "#ui_car_drawing_empty";

	/// <summary>
	/// Must run before OnClick, since it stores the owner and car id. The counts are copied at this
	/// point, so the panel does not update until Link is called again.
	/// </summary>
	public void Link(ContextOwner owner, int carId)
	{
		m_owner = owner;
		m_carId = carId;

		var info = CarDrawingsAndPartsUtils.GetDrawingsInfo(m_carId);
		m_currentCount = info.current;
		m_maxCount = info.max;

		if (m_currentCount == 0)
		{
			UIUtils.SetTextLocTag(countText, emptyTag);
		}
		else
		{
			var prefix = prefixTag.IsNullOrEmtpy() ? string.Empty : LocDB.Get(prefixTag);

			countText.text = string.Format("{0} {1}/{2}", prefix, m_currentCount, m_maxCount);
		}

		UIUtils.SetActive(collectedNotifier, info.IsCollected());
	}

	public void OnClick()
	{
		CarDrawingsAndPartsUtils.TryGetCar(m_owner, m_carId);
	}
}
