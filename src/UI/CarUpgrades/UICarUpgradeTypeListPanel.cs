namespace UI.CarUpgrades
{
	using System;
	using DB.Meta;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// The upgrade types of the garage car, one toggle each.
	/// </summary>
	public class UICarUpgradeTypeListPanel : BaseContext
	{
		public Transform typesScrollViewContent;
		public UpgradeTypeListItemTemplate typeTemplate;
		public Button upgradeButton;

		public override void OnActivate()
		{
			base.OnActivate();
			if (typesScrollViewContent.childCount == 0)
			{
				foreach (UpgradeName type in Enum.GetValues(typeof(UpgradeName)))
				{
					Instantiate(typeTemplate, typesScrollViewContent).upgradeType = type;
				}
			}
		}
	}
}
