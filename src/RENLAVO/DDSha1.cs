/*
 * Hashes a byte array with SHA-1 and returns the hash as 40 lowercase hex characters, two for each
 * of the 20 hash bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace RENLAVO
{
	public class DDSha1
	{
        /// <summary>
        /// int，String均可以计算
        /// </summary>
        /// <param name="data">初始数据</param>
        /// <returns>输出小写的40位的16进制</returns>
        public static string ComputeSha1LowerCase(byte[] data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            byte[] output;
            using (SHA1CryptoServiceProvider provider = new SHA1CryptoServiceProvider())
            {
                output = provider.ComputeHash(data);
            }
            stringBuilder.Remove(0, stringBuilder.Length);
            for (int i = 0; i < output.Length; i++)
            {
                // {0:x2} pads each byte to two digits, so 0x0A becomes "0a" rather than "a" and
                // the length stays 40.
                stringBuilder.AppendFormat("{0:x2}", output[i]);
            }
            return stringBuilder.ToString();
        }
	}
}
