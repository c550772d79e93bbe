using System;
using TMPro;
using UI.Helpers.Wrappers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Templates
{
	/// <summary>
	/// One stage in a race list: number, time left, new, locked and won marks; a tap selects it.
	/// </summary>
	public class RaceChainTemplate : MonoBehaviour
	{
		public TextMeshProUGUI orderText;
		public TextMeshProUGUI timeLeftText;
		public GameObject newMark;
		public GameObject lockedMark;
		public GameObject wonMark;
		public Button button;

		IRaceMetaWrapper m_stageMeta;

		void Awake()
		{
			button.onClick.AddListener(OnClick);
		}

		void OnDisable()
		{
			// A released template lets go of its stage, whose wrapper listens to the stage timers.
			if (m_stageMeta != null)
			{
				m_stageMeta.RefreshEvent -= Refresh;
				m_stageMeta.Cleanup();
				m_stageMeta = null;
			}
		}

		public void LinkToStageMeta(IRaceMetaWrapper stageMeta)
		{
			m_stageMeta = stageMeta;
			m_stageMeta.RefreshEvent += Refresh;
			Refresh();
		}

		void Refresh()
		{
			UIUtils.SetText(orderText, m_stageMeta.order.ToString());
			UIUtils.SetText(timeLeftText, TimeSpan.FromSeconds(Mathf.CeilToInt(m_stageMeta.timeLeft)).ToString());
			newMark.SetActive(m_stageMeta.IsNew());
			lockedMark.SetActive(m_stageMeta.IsLocked());
			wonMark.SetActive(m_stageMeta.IsWon());
		}

		void OnClick()
		{
			m_stageMeta.Select();
		}
	}
}
