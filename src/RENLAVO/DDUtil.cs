/*
 * General helpers: swapping two variables, comparing arrays element by element, formatting bytes
 * as hexadecimal, and copying a marshalable structure into a byte array through unmanaged memory.
 */
using UnityEngine;
using System.Text;
using System;
using System.Runtime.InteropServices;

namespace RENLAVO
{
	public static class DDUtil
	{

        public static void Swap<T>(ref T a, ref T b)
        {
            T tmp = a; a = b; b = tmp;
        }

        /// <summary>
        /// Lexicographic comparison: the first unequal element decides, and if all compared
        /// elements are equal the shorter length is smaller; a non-negative count caps both
        /// lengths. Example: [1,2,3] against [1,2] gives +1, but with count 2 it gives 0.
        /// </summary>
        public static int CompareArray比较字节数组<T>(T[] bt1, T[] bt2, int count = -1) where T : IComparable
        {
            int len1 = bt1.Length;
            int len2 = bt2.Length;
            if (count >= 0) { len1 = Math.Min(len1, count); len2 = Math.Min(len2, count); }
            int len = Math.Min(len1, len2);
            for (int i = 0; i < len; ++i)
            {
                T b1 = bt1[i];
                T b2 = bt2[i];
                int ret = ((IComparable)b1).CompareTo(b2);
                if (ret != 0) { return ret; }
            }
            if (len1 == len2) { return 0; }
            if (len1 < len2) { return -1; } else { return +1; }
        }

        public static string BytesToHexString(byte[] bytes)
        {
            // Null gives the text "null" and an empty array gives "0x"; {0x1F, 0xA0} gives
            // "0x1FA0" with uppercase digits.
            if (bytes == null) { return "null"; }
            string reValue = string.Empty;
            string hex = "0123456789ABCDEF"; // 二进制转十六进制
            StringBuilder sb = new StringBuilder(bytes.Length * 2 + 2);
            sb.Append("0x");
            int len = bytes.Length;
            for (int i = 0; i < len; i++)
            {
                // 字节右移四位得到高四位的值
                sb.Append(hex[bytes[i] >> 4]);

                // 字节 与 0x0F 按位取与得到低四位得到个位值
                sb.Append(hex[bytes[i] & 0x0F]);
            }
            return sb.ToString();
        }


        #region //struct to bytes
        public static byte[] StructToBytes(object structObj, int size = 0)
        {
            // A size of 0 falls back to the marshaled size of the object.
            if (size == 0) { size = Marshal.SizeOf(structObj); }
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(structObj, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            catch (Exception ex)
            {
                Debug.LogError("struct to bytes error:" + ex);
                return null;
            }
            finally
            {
                // The unmanaged buffer is freed whether copying succeeds or fails; on failure the
                // error is logged and null is returned.
                Marshal.FreeHGlobal(buffer);
            }
        }
        #endregion

    }

}// namespace
