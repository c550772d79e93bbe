/*
 * Writes one text line per upgrade by cloning a hidden template, and reuses the clones on later
 * calls.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Lists upgrades in work, one line each: upgrade and level.
/// </summary>
public class CarUpgradesPanel : MonoBehaviour
{
	public TextMeshProUGUI itemTemplate;

	private readonly List<TextMeshProUGUI> m_items = new List<TextMeshProUGUI>();

	public void Link(ContextOwner owner, List<CarServiceUpgradeInfo> upgradesInfo)
	{
		itemTemplate.gameObject.SetActive(false);
		int count = upgradesInfo == null ? 0 : upgradesInfo.Count;
		// Runs over the longer of the new list and the existing clones, so clones left over from a
		// bigger earlier list get hidden; a null list hides them all.
		for (int i = 0; i < count || i < m_items.Count; i++)
		{
			if (i == m_items.Count)
			{
				// Clones are made only when needed and kept for later calls.
				m_items.Add(Instantiate(itemTemplate, itemTemplate.transform.parent));
			}
			m_items[i].gameObject.SetActive(i < count);
			if (i < count)
			{
				var upgrade = upgradesInfo[i].upgrade;
				m_items[i].text = upgrade.baseUpgradeData.upgradeName + " " + upgrade.upgradeLevelInterfaceGetter;
			}
		}
	}
}
