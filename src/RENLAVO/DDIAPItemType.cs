/*
 * Purchase categories for in-app items, implicitly numbered 0, 1 and 2.
 */
namespace RENLAVO {
	public enum DDIAPItemType {
		ConsumableItem,
		NonConsumableItem,
		SubscriptionItem,
	}
}
