/*
 * Static helpers that convert between enum values, ints and names through System.Enum and
 * System.Convert. The string parsers log any failure through DDLog.Log1 and then throw it again to
 * the caller.
 */
using UnityEngine;

namespace RENLAVO
{
	public static class DDEnum
	{

		public static int EnumToInt(System.Enum e){
			// Convert.ToInt32 works on the underlying value, so an enum value outside the int
			// range throws OverflowException.
			return System.Convert.ToInt32 (e);
		}

		public static System.Enum EnumFromInt(System.Type t, int i){
			// Enum.ToObject does not check that i is a defined member, so 7 for a three-member
			// enum still returns a value.
			return System.Enum.ToObject (t, i) as System.Enum;
		}

		/// <summary>
		/// TEnum e = EnumFromInt<TEnum>(5)
		/// </summary>
		public static T EnumFromInt<T>(int i) where T:struct
		{
			return (T)System.Enum.ToObject (typeof(T), i);
		}

		public static string EnumToString(System.Enum e){
			return e.ToString ();
		}

		/// <summary>
		/// 参考一下 HasEnumFromString
		/// </summary>
		public static System.Enum EnumFromString(System.Type t, string s){
			try{
				// Parsing ignores case and also accepts numeric strings, so both "red" and "0"
				// parse.
				return System.Enum.Parse (t, s, true) as System.Enum;
			}catch(System.Exception ex){
				DDLog.Log1 (ex);
				throw ex;
			}
		}
		/// <summary>
		/// 不存在抛出异常, 参考一下 HasEnumFromString
		/// </summary>
		public static T EnumFromString<T>(string s) where T:struct
		{
			try{
				return (T)System.Enum.Parse (typeof(T), s, true);
			}catch(System.Exception ex){
				DDLog.Log1 (ex);
				throw ex;
			}
		}

		/// <summary>
		/// 是否存在这个Enum
		/// </summary>
		public static bool HasEnumFromString<T>(string s) where T:struct {
			string[] names = System.Enum.GetNames (typeof(T));
			foreach (string name in names) {
				// Exact, case-sensitive name match. For a member Red, "red" gives false here even
				// though EnumFromString accepts it, and numeric strings also give false.
				if (name == s) {
					return true;
				}
			}
			return false;

		}
	}
}
