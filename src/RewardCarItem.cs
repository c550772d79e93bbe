/*
 * Shows a car's name and its picture, loaded from Resources under Cars by car id.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RewardCarItem : MonoBehaviour
{
	public TextMeshProUGUI nameText;
	public Image carImage;

	public void SetId(int carId)
	{
		UIUtils.SetText(nameText, CarDrawingsAndPartsUtils.GetCarName(carId));
		carImage.sprite = Resources.Load<Sprite>("Cars/" + carId);
	}
}
