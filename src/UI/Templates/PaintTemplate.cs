/*
 * One colour in the customization shop. LinkToCarColor shows its swatch and coin cost and joins
 * the shop's toggle group, and switching the toggle on reports this template to the shop.
 */
using DB.Meta;
using UI.Context;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Templates
{
	/// <summary>
	/// One colour of the paint shop; switching it on previews the colour.
	/// </summary>
	public class PaintTemplate : MonoBehaviour
	{
		public Toggle toggle;
		public Image colorImage;
		public Text costText;

		public CarColorMetaGrom linkedCarColor { get; private set; }
		private UICustomizationShopPanelContext m_shop;

		private void Awake()
		{
			toggle.onValueChanged.AddListener(OnToggleValueChanged);
		}

		public void LinkToCarColor(CarColorMetaGrom carColor, UICustomizationShopPanelContext shop, PlayerManager playerManager)
		{
			linkedCarColor = carColor;
			m_shop = shop;
			toggle.group = shop.paintTemplateToggleGroup;
			colorImage.color = carColor.color;
			costText.text = carColor.coinsCost.ToString();
		}

		/// <summary>
		/// Only switching on is forwarded. LinkToCarColor must have run first, or m_shop is null
		/// here.
		/// </summary>
		private void OnToggleValueChanged(bool isOn)
		{
			if (isOn)
			{
				m_shop.OnPaintTemplateSelected(this);
			}
		}
	}
}
