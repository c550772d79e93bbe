using DB.Meta;
using UnityEngine;

/// <summary>
/// Paints the car instance it sits on.
/// </summary>
public class CustomizeCar : MonoBehaviour
{
	private Color m_carColor;

	public void SetCarColor(CarColorMetaGrom carColor)
	{
		m_carColor = carColor.color;
	}

	public Color GetCarColor()
	{
		return m_carColor;
	}
}
