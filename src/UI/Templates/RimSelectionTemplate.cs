using UnityEngine;

namespace UI.Templates
{
	/// <summary>
	/// One wheel rim of the customization shop.
	/// </summary>
	public class RimSelectionTemplate : MonoBehaviour
	{
	}
}
