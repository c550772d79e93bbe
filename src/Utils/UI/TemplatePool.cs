using System.Collections.Generic;
using UnityEngine;

namespace Utils.UI
{
	/// <summary>
	/// Copies of a template under the template's parent, handed out again once released.
	/// </summary>
	public class TemplatePool<T> where T : Component
	{
		readonly T m_template;
		readonly List<T> m_items = new List<T>();
		int m_usedCount;

		public TemplatePool(T template)
		{
			m_template = template;
			// The template itself is no item.
			m_template.gameObject.SetActive(false);
		}

		public T Get()
		{
			if (m_usedCount == m_items.Count)
			{
				m_items.Add(Object.Instantiate(m_template, m_template.transform.parent, false));
			}
			T item = m_items[m_usedCount++];
			item.gameObject.SetActive(true);
			return item;
		}

		public void ReleaseAll()
		{
			foreach (T item in m_items)
			{
				item.gameObject.SetActive(false);
			}
			m_usedCount = 0;
		}

		public void DisableAllAndMarkAsReusable()
		{
			ReleaseAll();
		}
	}
}
