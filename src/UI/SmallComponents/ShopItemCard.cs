using DB.Meta;
using TMPro;
using UnityEngine;

namespace UI.SmallComponents
{
	/// <summary>
	/// A shop offer bought at its in-game price: gold when it has a gold price, coins otherwise.
	/// </summary>
	public class ShopItemCard : MonoBehaviour
	{
		public SpriteArrayComponent itemSprite;
		public TextMeshProUGUI priceText;

		protected StoreItemMetaGrom m_storeItem;
		protected ContextOwner m_owner;

		/// <summary>
		/// A free offer then reads "Get" instead of a zero price.
		/// </summary>
		protected virtual bool useGetIfNoCost => false;

		bool isFree => m_storeItem.goldCost <= 0 && m_storeItem.creditsCost <= 0;

		public virtual bool Init(StoreItemMetaGrom storeItem, int cardIndex, Transform newParent)
		{
			m_storeItem = storeItem;
			if (storeItem == null)
			{
				return false;
			}

			transform.SetParent(newParent, false);
			transform.SetSiblingIndex(cardIndex);
			if (isFree && useGetIfNoCost)
			{
				UIUtils.SetTextLocTag(priceText, "#ui_get");
			}
			else
			{
				UIUtils.SetText(priceText, (storeItem.goldCost > 0 ? storeItem.goldCost : storeItem.creditsCost).FormatCash());
			}

			return true;
		}

		public virtual void Link(ContextOwner owner)
		{
			m_owner = owner;
		}

		public virtual void OnBuy()
		{
			var money = DI.DependencyInjector.Resolve<MoneyManager>();
			var paid = m_storeItem.goldCost > 0
				? money.SubGold(m_storeItem.goldCost, MoneyManager.MoneyDecreasedReason.Shop)
				: money.SubMoney(m_storeItem.creditsCost, MoneyManager.MoneyDecreasedReason.Shop);

			if (paid)
			{
				OnBuySuccess();
			}
			else
			{
				// The modal's Shop button opens the shop on the tab of the missing currency.
				var storeItemType = m_storeItem.goldCost > 0 ? StoreItemType.Hard : StoreItemType.Soft;
				m_owner.Push<UINoEnoughMoneyModalPanelContext>().clickShopEvent = () => UIShopContext.Show(m_owner, storeItemType, UIShopContext.ShopEnteredReasonType.UpgradeBuying);
			}
		}

		protected virtual void OnBuySuccess()
		{
		}
	}
}
