/*
Dictionary 扩展

 */

using System.Collections.Generic;
using System.Text;

namespace RENLAVO
{
	public static class DDDictionaryExtension
	{
		/// <summary>
		/// debug 用的
		/// </summary>
		public static string ddexToString<TKey,TValue>(this Dictionary<TKey,TValue>dict){
			// Clears the builder that every call shares, so text from an earlier call is not
			// carried into this result.
			sb.Remove (0, sb.Length);
			sb.Append ("Dictionary<").Append (typeof(TKey)).Append (",").Append (typeof(TValue)).Append ("> = {");
			foreach (var keyvalue in dict) {
				// Each pair prints as (key,value) using ToString, and the types print through
				// Type.ToString. For example, a single entry "a" to 1 gives
				// Dictionary<System.String,System.Int32> = {(a,1)}.
				sb.Append ("(").Append (keyvalue.Key).Append (",").Append (keyvalue.Value).Append (")").Append (",");
			}
			// Drops the comma after the last pair. For an empty dictionary the last character is
			// '{', so nothing is removed and the result ends in "= {}".
			if (sb [sb.Length - 1] == ',') {
				sb.Remove (sb.Length - 1, 1);
			}
			sb.Append ("}");
			return sb.ToString ();
		}

		static StringBuilder sb = new StringBuilder ();
	}
}
