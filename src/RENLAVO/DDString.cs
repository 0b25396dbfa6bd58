/*
 * Reads text from a Resources TextAsset or from a file under DDFile's writable path, and
 * overwrites such a file with UTF-8 text.
 */
using UnityEngine;
using System.Text;
using System.IO;

namespace RENLAVO
{
    public static class DDString {
        public static string fromResourcesFile(string file)
        {
			// Throws NullReferenceException if the asset is missing or is not a TextAsset.
			TextAsset txt = DDResourcesDD.Load(file) as TextAsset;
            return txt.text;
        }

        public static string fromWritableFile(string file)
        {
            file = DDFile.getWritablePath(file);
            StreamReader sr = File.OpenText(file);
            string s = sr.ReadToEnd();
            sr.Dispose();
            return s;
        }

        public static void writeWritableFile(string file, string str)
        {
            file = DDFile.getWritablePath(file);

            FileStream fs = File.OpenWrite(file);
            // OpenWrite keeps existing bytes, so truncating to zero stops a shorter new text from
            // leaving the tail of older content.
            fs.SetLength(0);
            StreamWriter w = new StreamWriter(fs, Encoding.UTF8);
            w.Write(str);
            w.Dispose();
            fs.Dispose();
       }
    }
}
