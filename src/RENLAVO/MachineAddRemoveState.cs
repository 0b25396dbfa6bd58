/*
 * Lifecycle marker held by machines through CurrentAddRemoveState; Unset is the default value 0.
 */
namespace RENLAVO {

	public enum MachineAddRemoveState { Unset, Normal, Added, Removed }

}
