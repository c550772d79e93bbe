/*
 * Banner that, given an owner, opens the shop's containers section with its own entry reason.
 */
using DB.Meta;

namespace UI.SmallComponents.Banners {
	public class ContainersBanner : GameBannerBase {
		protected override void DoAction() {
			if (m_owner != null) {
				UIShopContext.Show(m_owner, StoreItemType.Containers, UIShopContext.ShopEnteredReasonType.ContainersBanner, false);
			}
		}
	}
}
