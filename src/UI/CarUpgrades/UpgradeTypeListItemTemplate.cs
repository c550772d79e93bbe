/*
 * List item for one upgrade type; Unity ensures a Toggle sits on its object.
 */
namespace UI.CarUpgrades
{
	using DB.Meta;
	using UnityEngine;
	using UnityEngine.UI;

	[RequireComponent(typeof(Toggle))]
	public class UpgradeTypeListItemTemplate : MonoBehaviour
	{
		public UpgradeName upgradeType;
	}
}
