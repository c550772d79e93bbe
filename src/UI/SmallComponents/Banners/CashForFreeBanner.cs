/*
 * Banner available only while the cash-for-free video is; clicking with an owner opens the shop's
 * reward section.
 */
using DB.Meta;
using UnityEngine;

namespace UI.SmallComponents.Banners {
	public class CashForFreeBanner : GameBannerBase {
		protected override bool isAvailable => PurchaseService.instance.IsCashForFreeVideoAvailable();

		protected override void DoAction() {
			if (m_owner != null) {
				UIShopContext.Show(m_owner, StoreItemType.Reward, UIShopContext.ShopEnteredReasonType.CashForFreeBanner, false);
			}
		}
	}
}
