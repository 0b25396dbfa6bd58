/*
 * Tab identifiers; Welcome is the only member, with value 0.
 */
namespace TalroDor {

	public enum VSTab { Welcome }

}
