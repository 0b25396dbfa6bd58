/*
 * Formats a list for logging as its element type plus comma-separated items, e.g.
 * List<System.Int32> = {1,2,3}, reusing one static StringBuilder that each call clears first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace RENLAVO
{
    public static class DDListExtension
    {
        static StringBuilder sb = new StringBuilder();
        public static string ddexToString<T>(this List<T> list)
        {
            sb.Remove(0, sb.Length);
            sb.Append("List<").Append(typeof(T)).Append("> = {");
            foreach (var item in list)
            {
                sb.Append(item).Append(",");
            }
            // Drops the trailing comma; an empty list leaves '{' last and gives {}.
            if (sb[sb.Length - 1] == ',')
                sb.Remove(sb.Length - 1, 1);

            sb.Append("}");

            return sb.ToString();
        }
    }
}
