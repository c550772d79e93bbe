/*
 * Fills the car specs texts from a CarInfoCarrier: max speed as given, and acceleration with one
 * decimal.
 */
using TMPro;
using UnityEngine;

namespace Utils.UI.SmallComponents
{
	public class CarSpecsWindow : MonoBehaviour
	{
		public TextMeshProUGUI maxSpeedText;
		public TextMeshProUGUI accelerationText;

		public void SetAllValues(CarInfoCarrier carInfo)
		{
			maxSpeedText.text = carInfo.maxSpeed.ToString();
			accelerationText.text = carInfo.acceleration.ToString("F1");
		}
	}
}
