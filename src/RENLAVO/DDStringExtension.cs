/*
 * Substring from an inclusive start to an exclusive end, e.g. "abcdef", 1, 4 gives "bcd".
 */
using UnityEngine;

namespace RENLAVO
{
    public static class DDStringExtension {
       public static string ddexSubstringTwoIndex(this string str, int i1Include, int i2Exclude)
        {
            return str.Substring(i1Include, i2Exclude - i1Include);
        }

    }
}
