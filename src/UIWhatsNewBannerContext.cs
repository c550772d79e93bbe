/*
 * Always-on-top banner that lists what is new. Each activation releases the pooled bullets, sets
 * the version title, splits the localized #whatsnew text on <br> and fills one pooled bullet per
 * part under content. The hidden template is the pool's prototype.
 */
using UI.Context;
using UI.SmallComponents;
using TMPro;
using UnityEngine;
using Utils.UI;

public class UIWhatsNewBannerContext : BaseContext
{
	public TextMeshProUGUI versionTitle;
	public TextMeshProUGUI whatsNewText;
	public Transform content;
	public WhatsNewBullet whatsNewItemTemplate;

	TemplatePool<WhatsNewBullet> m_items;

	public override ContextPreferredOrder preferredDisplayOrder { get { return ContextPreferredOrder.AlwaysOnTop; } }
	public override bool shouldPauseMainRender { get { return true; } }

	void Awake()
	{
		whatsNewItemTemplate.gameObject.SetActive(false);
		m_items = new TemplatePool<WhatsNewBullet>(whatsNewItemTemplate);
	}

	public override void OnActivate()
	{
		base.OnActivate();

		m_items.ReleaseAll();

		versionTitle.SetTextLocTagFormat("#whatsnew_version", GameVersion.versionAsString);
		string allWhatsNew = LocDB.Get("#whatsnew");
		// Empty parts are dropped, so "A<br><br>B" gives two bullets, A and B.
		string[] whatsNewParts = allWhatsNew.Split(new[]{"<br>"}, System.StringSplitOptions.RemoveEmptyEntries);

		foreach (string whatsNew in whatsNewParts)
		{
			WhatsNewBullet whatsNewItem = m_items.Get();
			whatsNewItem.transform.SetParent(content, false);
			whatsNewItem.info.text = whatsNew;
		}
	}
}
