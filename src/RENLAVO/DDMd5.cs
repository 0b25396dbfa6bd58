/*
 * Hashes a byte array with MD5 and returns the 16-byte digest as 32 lowercase hex characters, two
 * per byte through the x2 format.
 */
using System.Text;
using System.Security.Cryptography;

namespace RENLAVO
{
    public class DDMd5
    {
        public static string ComputeMd5LowerCase(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            MD5CryptoServiceProvider md5Hash = new MD5CryptoServiceProvider();
            byte[] bytes = md5Hash.ComputeHash(data);
            sb.Remove(0, sb.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.AppendFormat("{0:x2}", bytes[i]);
            }
            return sb.ToString();
        }
    }
}
