namespace Scripts.UtilityComponents
{
	using UnityEngine;
	using UnityEngine.UI;

	public static class ToggleGroupTutorHighlightHelper
	{
		/// <summary>
		/// Puts the toggles under content back into the panel's toggle group after a highlight.
		/// </summary>
		public static void Cleanup(Transform panel, Transform content)
		{
			ToggleGroup group = panel.GetComponentInChildren<ToggleGroup>(true);
			for (int i = 0; i < content.childCount; i++)
			{
				Toggle toggle = content.GetChild(i).GetComponent<Toggle>();
				if (toggle != null)
				{
					toggle.group = group;
				}
			}
		}
	}
}
