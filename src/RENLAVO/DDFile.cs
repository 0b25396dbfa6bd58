/*
	文件管理

文件分为: 读写文件 和 只读的Res文件
*/

using UnityEngine;
using System.IO;

namespace RENLAVO
{
	public static class DDFile
	{
		// 获取可读写的 DataPath, 如果file是路径则返回该路径, 类似..\xxx此类/xxx则返回全路径
		// 支持 Unix 和 Win路径
		public static string getWritablePath(string file=null)
		{
			// Maps a name under Application.persistentDataPath. Null or "" gives the folder
			// itself, and "save.dat" and "/save.dat" both give folder/save.dat. Any other string,
			// even one that isAbsolute accepts, is appended after a slash.
			if (file == null)
				return Application.persistentDataPath;
			if (file.Length > 0 && file.StartsWith ("/"))
				return Application.persistentDataPath + file;
			if (file.Length > 0)
				return Application.persistentDataPath + "/" + file;
			else
				return Application.persistentDataPath;
		}

		// 路径是否为绝对路径
		// 相对路径: ./xxx ../xxx xxx
		public static bool isAbsolute(string path){
			// Null counts as neither absolute nor relative; isRelative also returns false for it.
			if (path == null || path.Length < 0)
				return false;
			// Unix
			if (path.StartsWith ("/"))
				return true;
			// Win
			if (path.Length >= 3) {
				// Drive form: a letter from C to Z or c to z, then ':', then '/' or '\'. So
				// "D:\save" is absolute, while "D:save" and "A:/x" are not.
				if (path [0] >= 'C' && path [0] <= 'Z' || path [0] >= 'c' && path [0] <= 'z' ) {
					if (path [1] == ':') {
						if (path [2] == '/' || path [2] == '\\') {
							return true;
						}
					}
				}
			}
			return false;
		}
		// 是否相对
		public static bool isRelative(string path){
			if (path == null || path.Length < 0)
				return false;
			return !isAbsolute (path);
		}

		private static void writeToFullPath(string file, byte[] data){
			// FileMode.Create truncates an existing file. The folder must already exist, or
			// File.Open throws.
			FileStream pFile = File.Open(file, FileMode.Create);
			try {
				pFile.Write(data, 0, data.Length);
			} finally {
				pFile.Close();
			}
		}

		/// <summary>
		/// 写一个可写文件(.../Application.persistentDataPath/file)
		/// </summary>
		public static void writeToSavePath(string file,  byte[] data){
			file = getWritablePath (file);
			writeToFullPath (file, data);
		}

		/// <summary>
		/// 从全路径读取文件
		/// </summary>
		private static byte[] loadFromFullPath(string file){
			// FileMode.Open throws if the file is missing; check with ExistsInSavePath first.
			FileStream pFile = File.Open(file, FileMode.Open);
			int read = 0;
			int count = (int)pFile.Length;
			byte[] data = new byte[count];
			try {
				// Read may return fewer bytes than asked for, so the loop moves the offset forward
				// and shrinks the remaining count until all pFile.Length bytes are in.
				while(count>0)
				{
					int cur = pFile.Read(data, read, count);
					read += cur;
					count -= cur;
				}
			} finally {
				pFile.Close();
			}
			return data;
		}

		/// <summary>
		/// 读取一个可写文件(.../Application.persistentDataPath/file)
		/// </summary>
		public static byte[] loadFromSavePath(string file){
			file = getWritablePath (file);
			return loadFromFullPath (file);
		}

		/// <summary>
		/// 可写文件是否存在
		/// </summary>
		public static bool ExistsInSavePath(string path){
			// Uses the same path mapping as the read and write methods, so all three agree on
			// where a file lives.
			path = getWritablePath (path);
			return File.Exists (path);
		}
		/// <summary>
		/// 文件是否存在
		/// </summary>
		private static bool ExistsInFullPath(string path){
			return File.Exists (path);
		}

	}
}
