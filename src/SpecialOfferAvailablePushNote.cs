/*
 * Shop push note for special offers that always reports itself as available. Its estimate is the
 * first estimate the purchase service returns for Special store items, and 30 is passed to the
 * base class.
 */
using Utils;

public class SpecialOfferAvailablePushNote: BasicShopPushNote
{
	public SpecialOfferAvailablePushNote(PushNotificationsManager mgr): base(mgr, 30) {}
	protected override string message {get {return PushNotificationContent.specialOfferMessage;}}
	protected override string title {get {return PushNotificationContent.specialOfferTitle;}}
	protected override bool isAvailable {get {return true;}}
	protected override int estimate {
		get {
			int eta = PurchaseService.instance.GetFisrtEstimate(DB.Meta.StoreItemType.Special);
			return eta;
		}
	}
}
