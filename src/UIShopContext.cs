using DB.Meta;

/// <summary>
/// The shop, opened on the tab of a store item type.
/// </summary>
public class UIShopContext : BaseContext
{
	public enum ShopEnteredReasonType
	{
		UpgradeBuying,
		CarSkipDelivery,
		CashForFreeBanner,
		ContainersBanner
	}

	public StoreItemType storeItemType { get; private set; }
	public ShopEnteredReasonType enteredReason { get; private set; }

	/// <summary>
	/// With hideStack the screens below are hidden while the shop is open and come back with its
	/// closing.
	/// </summary>
	public static UIShopContext Show(ContextOwner owner, StoreItemType storeItemType, ShopEnteredReasonType reason, bool hideStack = false)
	{
		UIShopContext shop = hideStack ? owner.HideStackAndPush<UIShopContext>() : owner.Push<UIShopContext>();
		shop.storeItemType = storeItemType;
		shop.enteredReason = reason;
		return shop;
	}
}
