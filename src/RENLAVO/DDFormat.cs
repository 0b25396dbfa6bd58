/*
 * Joins its arguments into one string for logging, using each object's ToString or "null" and
 * separating them with ", ". For example, (1, null, "a") gives "1, null, a". The Format variants
 * differ only in the level they pass, from 1 to 5, which MyFormat does not read, and file and line
 * always come back as null and 0.
 */
namespace RENLAVO {
	// 格式化字符串用
	public static class DDFormat
	{
		public static string Format(out string file, out int line, params object[] objs){
			return MyFormat (out file, out line, 1, objs);
		}
		public static string Format1(out string file, out int line, params object[] objs){
			return MyFormat (out file, out line, 2, objs);
		}
		public static string Format2(out string file, out int line, params object[] objs){
			return MyFormat (out file, out line, 3, objs);
		}
		public static string Format3(out string file, out int line, params object[] objs){
			return MyFormat (out file, out line, 4, objs);
		}
		public static string Format4(out string file, out int line, params object[] objs){
			return MyFormat (out file, out line, 5, objs);
		}


		private static string MyFormat(out string file, out int outLine, int level, params object[] objs){

			file = null;
			outLine = 0;

			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			foreach (var obj in objs) {
				if (sb.Length > 0) {
					sb.Append (", ");
				}
				sb.Append (obj == null? "null": obj.ToString ());
			}
			return sb.ToString ();
		}

		private class FGF分隔符 {
			public char mLeft;
			public char mRight;
			public FGF分隔符(char aLeft, char aRight){
				mLeft = aLeft;
				mRight = aRight;
			}
		}

	}
}
