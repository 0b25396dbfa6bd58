/*
 * Callback signatures: event handlers take an untyped payload, and touch handlers return a bool
 * for each DDTouch.
 */
namespace RENLAVO {
	public delegate void DDEventCallback(object data);

	public delegate bool DDTouchCallback(DDTouch touch);
}
