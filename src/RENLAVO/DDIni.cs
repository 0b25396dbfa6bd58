/*
 * Holds INI-style data in memory as a map from section name to a key/value map, with keys that
 * come before any header stored under DEFAULT_SECTION. Every Open method ends in OpenFromString,
 * which clears the current content, splits each line with ParseSectionName and ParseKeyValuePair,
 * and unescapes keys and values with ParseLine. ToString reverses this with EscapeLine, and
 * WriteToFullPath saves that text as UTF-8 with a byte order mark. The typed getters and setters
 * go through the string layer with the invariant culture, each setter writing the form its
 * matching getter parses.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace RENLAVO
{
	public class DDIni
	{
        /// <summary>
        /// Name under which keys that appear before any section header are kept; ToString writes
        /// this section first and without a [header] line.
        /// </summary>
        public const string DEFAULT_SECTION = "DEFAULT";

		/// <summary>
		/// Maps each section name to that section's keys; both levels use the default string
		/// comparison, so section names and keys are case-sensitive.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> mSections = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>
		/// Returns the live dictionary, so callers that add or remove entries change this object
		/// directly.
		/// </summary>
		public Dictionary<string, Dictionary<string, string>> Sections{
			get{ 
				return mSections;
			}
		}
        
        /// <summary>
        /// True once any section exists, even one with no keys, since a bare [name] header in
        /// OpenFromString or a SetValue call is enough to create an entry.
        /// </summary>
        public bool HasContent()
        {
            return mSections.Count != 0;
        }



		public void Clear()
		{
			mSections.Clear();
		}

		/// <summary>
		/// Builds the text that OpenFromString reads back. DEFAULT keys come first with no header,
		/// followed by a blank line only if there were any. Every other section follows as a [name]
		/// header, its escaped key=value lines and a blank line. Section names are written as they
		/// are, without EscapeLine.
		/// </summary>
		public override string ToString()
		{
			StringBuilder wStringBuilder = new StringBuilder();
			Dictionary<string, string> def;
            if(mSections.TryGetValue(DEFAULT_SECTION, out def)){
				foreach (var item in def) {
					wStringBuilder.Append(EscapeLine(item.Key)).Append('=').AppendLine(EscapeLine(item.Value));
				}
				if(def.Count > 0){
					wStringBuilder.AppendLine();
				}
			}
			foreach (var wSectionPair in mSections)
			{
                if(wSectionPair.Key == DEFAULT_SECTION){
					continue;
				}
				wStringBuilder.Append('[').Append(wSectionPair.Key).Append(']').AppendLine();
				foreach (var wKeyPair in wSectionPair.Value)
				{
					wStringBuilder.Append(EscapeLine(wKeyPair.Key)).Append('=').AppendLine(EscapeLine(wKeyPair.Value));
				}
				wStringBuilder.AppendLine();
			}
			return wStringBuilder.ToString();
		}


		/// <summary>
		/// A missing file is not an error: the content becomes empty, and OpenFromString then
		/// leaves this object cleared.
		/// </summary>
		public void OpenFromFullPath(string path)
		{
			string content = string.Empty;

			if(File.Exists(path) ){
				byte[] contentBytes = File.ReadAllBytes(path);
				content = Encoding.UTF8.GetString(contentBytes);
			}

			this.OpenFromString(content);
		}

		/// <summary>
		/// Reads the asset's raw bytes as UTF-8. If DDResourcesDD.Load gives no TextAsset, the
		/// object is cleared, the same as for a missing file.
		/// </summary>
		public void OpenFromResources(string path)
		{
			string content = string.Empty;

			TextAsset textAsset = DDResourcesDD.Load(path) as TextAsset;

			if(textAsset){
				byte[] contentBytes = textAsset.bytes;
				content = Encoding.UTF8.GetString(contentBytes);
			}

			this.OpenFromString(content);
		}

		/// <summary>
		/// Loads nothing: it only shows a message box, and the current sections are left as they
		/// were.
		/// </summary>
		public void OpenFromDataPath(string path)
		{
            DDMsg.msgBox("手机上不可以使用Application.dataPath读取");
		}

		/// <summary>
		/// Resolves path under Application.persistentDataPath, the same folder WriteToSaveDir
		/// writes to, so the two form a save/load pair.
		/// </summary>
		public void OpenFromSaveDir(string path)
		{
			path = Application.persistentDataPath + "/" + path;

			OpenFromFullPath(path);
		}

		/// <summary>
		/// Unescapes one key or value. Backslash-n becomes a newline, backslash-@ becomes a space,
		/// and a doubled backslash becomes one backslash. A backslash before any other character is
		/// kept together with that character. Example: the characters x, backslash, n, y,
		/// backslash, @ give x, newline, y, space.
		/// </summary>
		public static string ParseLine(string line){
			StringWriter wStringWriter = new StringWriter();

			for( int i = 0; i < line.Length; i ++ ){
				char char_i = line[i];

				if(char_i == '\\'){

					if(i + 1 < line.Length && line[i+1] == 'n' ){
						wStringWriter.Write('\n');
					}else if(i + 1 < line.Length && line[i+1] == '@' ){
						wStringWriter.Write(' ');
					}else{
						wStringWriter.Write('\\');
						// A lone backslash (the last character, or one before anything other than
						// n, @ or a backslash) is written, and the loop continues without
						// skipping, so the next character is copied normally.
						if(i + 1 >= line.Length || line[i+1] != '\\'){ continue; }
					}

					// Skips the second character of the escape pair.
					i ++;
				}else{
					wStringWriter.Write(line[i]);
				}
			}

			return wStringWriter.ToString();
		}

		///<summary>
		///ParseLine的反向: 反斜杠写成\\, 换行写成\n, 首尾空格写成\@, 读回时不变.
		///</summary>
		public static string EscapeLine(string line){
			// Backslashes must be doubled before newlines are replaced. That keeps the backslash
			// added for each newline single, so ParseLine reads it as a newline escape and not as
			// a literal backslash.
			line = line.Replace("\\", "\\\\").Replace("\n", "\\n");
			// Escaping one leading and one trailing space is enough, because ParseKeyValuePair's
			// Trim stops at the escape. For example, "  a" becomes backslash, @, space, a, which
			// reads back as "  a".
			if(line.StartsWith(" ")){ line = "\\@" + line.Substring(1); }
			if(line.EndsWith(" ")){ line = line.Substring(0, line.Length - 1) + "\\@"; }
			return line;
		}


		/// <summary>
		/// Replaces all current content with what str holds. A header naming a section seen before
		/// adds to that section instead of replacing it. A duplicate key within one section throws,
		/// leaving the sections parsed so far in place.
		/// </summary>
		public void OpenFromString(string str)
		{
			this.Clear();

			StringReader wStringReader = null;

			wStringReader = new StringReader(str);

			Dictionary<string, string> wSection = null;
			string wLine;
            string sectionName = DEFAULT_SECTION;
            while ((wLine = wStringReader.ReadLine()) != null)
            {
                // Encoding.UTF8.GetString keeps the byte order mark that WriteToFullPath writes as
                // U+FEFF at the start of the first line, so it is stripped here before the comment
                // and header checks.
                wLine = wLine.TrimStart().TrimStart('\uFEFF');
                if (wLine.StartsWith("#") || wLine.StartsWith("//") || wLine.StartsWith(";"))
                    continue;

				if(wLine.Length == 0){
					continue;
				}

				string key = null;
				string value = null;

                // wSection is null only until the first non-skipped line. If that line is not a
                // header, DEFAULT is selected, which is also sectionName's starting value.
                if (wSection == null)
                {
                    if (!wLine.StartsWith("[")) {
						sectionName = DEFAULT_SECTION;
					}else {
                        // A malformed header such as [] or [ ] selects DEFAULT.
                        sectionName = ParseSectionName(wLine) ?? DEFAULT_SECTION;
					}
				}else {
                    if (wLine.StartsWith("["))
                    {
                        // Here too a malformed header switches back to DEFAULT instead of keeping
                        // the previous section.
                        sectionName = ParseSectionName(wLine) ?? DEFAULT_SECTION;
                    }
				}

                // Creates the section the first time it is seen, so a header with no keys still
                // gives an empty section that ToString writes back out.
                if (!mSections.TryGetValue(sectionName, out wSection))
                {
                    wSection = new Dictionary<string, string>();
                    mSections.Add(sectionName, wSection);
				}
				

                // Header lines carry no key, so they stop here once the section has been selected.
                if (wLine.StartsWith("["))
                {
                    continue;
                }

                // Lines with no '=', or with '=' as the first character, are skipped silently.
                // Unescaping runs after the split and trim, so an escaped space at either end
                // survives.
                if (ParseKeyValuePair(wLine, ref key, ref value))
                {
					key = ParseLine(key);
					value = ParseLine(value);
                    // Keys are compared after unescaping, so two spellings that unescape to the
                    // same key also collide.
                    if (!wSection.ContainsKey(key))
                    {
                        wSection.Add(key, value);
                    }else{
                        throw new Exception("重复键 [" + sectionName + "][" + key + "]");
					}
                }
            }


		}

		///<summary>
		///将数据写出.
		///</summary>
		public void WriteToFullPath(string path)
		{
			// Returns without writing unless path looks absolute. A path of length 2 or 3 needs a
			// leading '/'. A longer one needs '/' first or ':' second. For example, /a and C:/x
			// pass, while ab and data/x do not.
			if(path.Length < 2){
				return;
			}else if(path.Length <= 3){
				if(path[0] != '/'){
					return;
				}
			}else if( path.Length > 3 ){
				if(path[0] != '/' && path[1] != ':'){
					return;
				}
			}

			string str = ToString();

			byte[] utf8Str = Encoding.UTF8.GetBytes(str);

			try
			{
				using FileStream fileStream = File.Open(path, FileMode.Create);
				// Writes the UTF-8 byte order mark before the text; FileMode.Create truncates any
				// existing file first.
				fileStream.WriteByte(0xEF);
				fileStream.WriteByte(0xBB);
				fileStream.WriteByte(0xBF);
				fileStream.Write(utf8Str, 0, utf8Str.Length);
				fileStream.Close();
			} catch (Exception exception)
			{
				// Shows the path in a message box and rethrows, so callers still see the failure.
				DDMsg.msgBox("写出出错, path=" + path);
				throw exception;
			}
		}

		/// <summary>
		/// Writes nothing; only shows a message box.
		/// </summary>
		public void WriteToResources(string path)
		{
            DDMsg.msgBox("出错了，手机上不可写此数据资源 assets/resources 目录");
		}

		/// <summary>
		/// Writes nothing; only shows a message box.
		/// </summary>
		public void WriteToDataPath(string path)
		{
            DDMsg.msgBox("出错了，手机上不可写此数据 assets 目录");
		}

		public void WriteToSaveDir(string path)
		{
			path = Application.persistentDataPath + "/" + path;

			WriteToFullPath(path);
		}

		/// <summary>
		/// Cuts the line after its last ']', so "[ui] ; note" gives ui. With no ']' the cut leaves
		/// an empty string and null is returned, as it is for [] and [ ]. The name inside the
		/// brackets is trimmed.
		/// </summary>
		private string ParseSectionName(string aLine)
		{
			aLine = aLine.Substring(0, aLine.LastIndexOf(']') + 1);
			if (!aLine.StartsWith("["))
				return null;
			if (!aLine.EndsWith("]"))
				return null;
			if (aLine.Length < 3)
				return null;
			string wSectionName = aLine.Substring(1, aLine.Length - 2).Trim();
			if (wSectionName.Length <= 0)
				return null;
			return wSectionName;
		}

		/// <summary>
		/// Splits at the first '=', so a=b=c gives key a and value b=c. A line ending in '=' gives
		/// an empty value. Returns false when there is no '=', when it is the first character, or
		/// when the trimmed key is empty.
		/// </summary>
		private bool ParseKeyValuePair(string Line, ref string Key, ref string Value)
		{
			int wIndexOfEqualSign = Line.IndexOf('=');
			if (wIndexOfEqualSign <= 0)
				return false;
			int wValueLength = Line.Length - wIndexOfEqualSign - 1;

			Key = Line.Substring(0, wIndexOfEqualSign).Trim();
			if (Key.Length <= 0){
				return false;
			}

			if (wValueLength > 0)
				Value = Line.Substring(wIndexOfEqualSign + 1, wValueLength).Trim();
			else
				Value = string.Empty;
			return true;
		}

		/// <summary>
		/// Determines whether the section contains key.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the specified section contains key; otherwise, <c>false</c>.
		/// </returns>
		/// <param name='SectionName'>
		/// Section name.
		/// </param>
		/// <param name='key'>
		/// Key.
		/// </param>
		public bool ContainsKey(string SectionName, string key)
		{
			Dictionary<string, string> section;
			if(mSections.TryGetValue(SectionName, out section)){
				return section.ContainsKey(key);
			}
			return false;
		}
		
		/// <summary>
		/// Contains the key.
		/// </summary>
		/// <returns>
		/// <c>true</c> if exists the specified key in the 'DEFAULT_SECTION'
		/// </returns>
		/// <param name='key'>Key.</param>
		public bool ContainsKey(string key)
		{
            return ContainsKey(DEFAULT_SECTION, key);
		}


		/// <summary>
		/// Return the string value with the given section and key.
		/// </summary>
		/// <returns>
		/// the string value
		/// </returns>
		/// <param name='SectionName'>
		/// Section name.
		/// </param>
		/// <param name='Key'>
		/// Key.
		/// </param>
		/// <param name='DefaultValue'>
		/// Default value.
		/// </param>
		public string GetStringWithSection(string SectionName, string Key, string DefaultValue = "")
		{
            // A null section name means DEFAULT_SECTION; a missing section and a missing key both
            // return DefaultValue.
            if (SectionName == null)
            { SectionName = DEFAULT_SECTION; }
			Dictionary<string, string> wSection;
			if (!mSections.TryGetValue(SectionName, out wSection))
				return DefaultValue;
			string wValue;
			if (!wSection.TryGetValue(Key, out wValue))
				return DefaultValue;
			return wValue;
		}

		///<summary>
		///用KEY到[DEFAULT] 中读取default 值.
		///</summary>
		public string GetString(string Key, string DefaultValue = "")
		{
            return GetStringWithSection(DEFAULT_SECTION, Key, DefaultValue);
		}

		///<summary>
		///根据规定的格式写入ini字典值
		///</summary>
		public void SetValue(string SectionName, string Key, string Value)
		{
			// OpenFromString would read a key starting with '#' back as a comment line, so such
			// keys are refused with a log entry instead of stored.
			if(Key.StartsWith("#")){
				DDLog.Log("#开头的INI行被当作注释，SetValue没有效果");
				return;
			}
            if (SectionName == null)
            { SectionName = DEFAULT_SECTION; }
			Dictionary<string, string> wSection;
			if (!mSections.TryGetValue(SectionName, out wSection))
			{
				wSection = new Dictionary<string, string>();
				mSections.Add(SectionName, wSection);
			}
			// Overwrites any existing value, unlike OpenFromString, which throws on a duplicate
			// key.
			wSection[Key] = Value;
			return;
		}
		///<summary>
		///根据规定的格式写入ini字典值，将指定key写入[DEFAULT]中
		///</summary>
		public void SetValue(string Key, string Value)
		{
            SetValue(DEFAULT_SECTION, Key, Value);
		}



		private string ByteArrayEncode(byte[] Value)
		{
			// Base64 with no line breaks, so the encoded bytes stay on one INI line.
			return System.Convert.ToBase64String(Value, 0, Value.Length, System.Base64FormattingOptions.None);
		}
		private byte[] ByteArrayDecode(string Value)
		{
			return System.Convert.FromBase64String(Value);
		}


		//---------------------------------------------
		// typed get/set
		//---------------------------------------------

		public bool GetBool(string SectionName, string Key, bool DefaultValue = false)
		{
			if (!ContainsKey(SectionName, Key))
				return DefaultValue;

			string wValueString = GetStringWithSection(SectionName, Key, "0");

			int wValue;
			// A value that is not an integer, such as true, returns DefaultValue; any non-zero
			// integer, such as 2 or -1, gives true.
			if (int.TryParse(wValueString, out wValue))
			{
				return wValue != 0;
			}
			else
			{
				return DefaultValue;
			}
		}
		public int GetInt(string SectionName, string Key, int DefaultValue = 0)
		{
			if (!ContainsKey(SectionName, Key))
				return DefaultValue;

			string wValueString = GetStringWithSection(SectionName, Key, DefaultValue.ToString(CultureInfo.InvariantCulture));

			int wValue;
			// NumberStyles.Any with the invariant culture accepts surrounding spaces, a sign and
			// group separators, so 1,000 gives 1000. Text that does not parse or overflows int
			// returns DefaultValue.
			if (int.TryParse(wValueString,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out wValue))
			{
				return wValue;
			}
			else
			{
				return DefaultValue;
			}
		}


		public long GetLong(string SectionName, string Key, long DefaultValue = 0)
		{
			if (!ContainsKey(SectionName, Key))
				return DefaultValue;

			string wValueString = GetStringWithSection(SectionName, Key, DefaultValue.ToString(CultureInfo.InvariantCulture));

			long wValue;
            if (long.TryParse(wValueString, NumberStyles.Any, CultureInfo.InvariantCulture, out wValue))
			{
				return wValue;
			}
			else
			{
				return DefaultValue;
			}
		}
		public double GetDouble(string SectionName, string Key, double DefaultValue = 0)
		{
			if (!ContainsKey(SectionName, Key))
				return DefaultValue;

			string wValueString = GetStringWithSection(SectionName, Key, DefaultValue.ToString(CultureInfo.InvariantCulture));

			double wValue;
            if (double.TryParse(wValueString, NumberStyles.Any, CultureInfo.InvariantCulture, out wValue))
			{
				return wValue;
			}
			else
			{
				return DefaultValue;
			}
		}
		public float GetFloat(string SectionName, string Key, float DefaultValue = 0)
		{
			if (!ContainsKey(SectionName, Key))
				return DefaultValue;

			string wValueString = GetStringWithSection(SectionName, Key, DefaultValue.ToString(CultureInfo.InvariantCulture));

			float wValue;

			if (float.TryParse(wValueString, NumberStyles.Any, CultureInfo.InvariantCulture, out wValue))
			{
				return wValue;
			}
			else
			{
				return DefaultValue;
			}
		}
		public byte[] GetBytes(string SectionName, string Key, byte[] DefaultValue)
		{
			if (!ContainsKey(SectionName, Key))
				return DefaultValue;

			string wValueString = GetStringWithSection(SectionName, Key, ByteArrayEncode(DefaultValue));
			// Invalid Base64 makes FromBase64String throw, and the catch below turns that into
			// DefaultValue.
			try
			{
				return ByteArrayDecode(wValueString);
			}
			catch (Exception)
			{
				return DefaultValue;
			}
		}
		public byte[] GetBytes(string SectionName, string Key)
		{
			return GetBytes(SectionName,Key, new byte[0]);
		}
		public DateTime GetDateTime(string SectionName, string Key, DateTime DefaultValue)
		{
			if (!ContainsKey(SectionName, Key))
				return DefaultValue;
			string wValueString = GetStringWithSection(SectionName, Key, DefaultValue.ToString(CultureInfo.InvariantCulture));

			DateTime wValue;
            // Parses with the invariant culture, matching the DateTime SetValue overload.
            // NoCurrentDateDefault gives a time-only value such as 10:30 the date 0001-01-01
            // instead of today. AssumeLocal marks values without a zone as local time.
            if (DateTime.TryParse(wValueString, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.NoCurrentDateDefault | DateTimeStyles.AllowWhiteSpaces, out wValue))
			{
				return wValue;
			}
			else
			{
				return DefaultValue;
			}
		}
		public DateTime GetDateTime(string SectionName, string Key)
		{
			// new DateTime() is DateTime.MinValue.
			return GetDateTime(SectionName, Key, new DateTime());
		}



		//---------------------------------------------

		public bool GetBool(string Key, bool DefaultValue = false)
		{
            // The overloads without a section name all read from DEFAULT_SECTION.
            return GetBool(DEFAULT_SECTION, Key, DefaultValue);
		}
		public int GetInt(string Key, int DefaultValue = 0)
		{
            return GetInt(DEFAULT_SECTION, Key, DefaultValue);
		}
		public long GetLong(string Key, long DefaultValue = 0)
		{
            return GetLong(DEFAULT_SECTION, Key, DefaultValue);
		}
		public double GetDouble(string Key, double DefaultValue = 0)
		{
            return GetDouble(DEFAULT_SECTION, Key, DefaultValue);
		}
		public float GetFloat(string Key, float DefaultValue = 0)
		{
            return GetFloat(DEFAULT_SECTION, Key, DefaultValue);
		}
		public byte[] GetBytes(string Key, byte[] DefaultValue)
		{
            return GetBytes(DEFAULT_SECTION, Key, DefaultValue);
		}
		public byte[] GetBytes(string Key)
		{
            return GetBytes(DEFAULT_SECTION, Key, new byte[0]);
		}
		public DateTime GetDateTime(string Key, DateTime DefaultValue)
		{
            return GetDateTime(DEFAULT_SECTION, Key, DefaultValue);
		}
		public DateTime GetDateTime(string Key)
		{
            return GetDateTime(DEFAULT_SECTION, Key, new DateTime());
		}




		public void SetValue(string SectionName, string Key, bool Value)
		{
			// Stored as 1 or 0, which GetBool reads back through its integer parse.
			SetValue(SectionName, Key, Value ? "1" : "0");
		}
		public void SetValue(string SectionName, string Key, int Value)
		{
			SetValue(SectionName, Key, Value.ToString(CultureInfo.InvariantCulture));
		}
		public void SetValue(string SectionName, string Key, long Value)
		{
			SetValue(SectionName, Key, Value.ToString(CultureInfo.InvariantCulture));
		}
		public void SetValue(string SectionName, string Key, double Value)
		{
			SetValue(SectionName, Key, Value.ToString(CultureInfo.InvariantCulture));
		}
		public void SetValue(string SectionName, string Key, float Value)
		{
			SetValue(SectionName, Key, Value.ToString(CultureInfo.InvariantCulture));
		}
		public void SetValue(string SectionName, string Key, byte[] Value)
		{
			// Stored as Base64 through ByteArrayEncode and read back by GetBytes.
			SetValue(SectionName, Key, ByteArrayEncode(Value));
		}
		public void SetValue(string SectionName, string Key, DateTime Value)
		{
			// Written with the invariant culture so that GetDateTime's invariant parse reads it
			// back.
			SetValue(SectionName, Key, Value.ToString(CultureInfo.InvariantCulture));
		}


		//---------------------------------------------

		public void SetValue(string Key, bool Value)
		{
            // The setters without a section name write into DEFAULT_SECTION.
            SetValue(DEFAULT_SECTION, Key, Value);
		}
		public void SetValue(string Key, int Value)
		{
            SetValue(DEFAULT_SECTION, Key, Value);
		}
		public void SetValue(string Key, long Value)
		{
            SetValue(DEFAULT_SECTION, Key, Value);
		}
		public void SetValue(string Key, double Value)
		{
            SetValue(DEFAULT_SECTION, Key, Value);
		}
		public void SetValue(string Key, float Value)
		{
            SetValue(DEFAULT_SECTION, Key, Value);
		}
		public void SetValue(string Key, byte[] Value)
		{
            SetValue(DEFAULT_SECTION, Key, Value);
		}
		public void SetValue(string Key, DateTime Value)
		{
            SetValue(DEFAULT_SECTION, Key, Value);
		}
	}//class
}//namespace
