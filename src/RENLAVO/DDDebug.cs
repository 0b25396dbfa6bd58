/*
 * Static debugging helpers: a method that exists only to hold a breakpoint, a flag that always
 * returns false, and a recursive dump of a Transform hierarchy into one indented text log.
 */
using System.Text;
using UnityEngine;

namespace RENLAVO
{
    public static class DDDebug
    {
        public static void BreakVCSharp()
        {
            // a+b is always 0, so the branch never runs and the method has no effect.
            int a = 0;
            int b = 0;
            if(a+b>60)
            {//这里放个断点
                return;
            }
        }

        public static bool NeedBreakVCSharp()
        {
            return false;
        }

        /// <summary>
        /// Only the outermost call (sb null) creates the builder and logs; nested calls share it.
        /// Each level indents four spaces, capped at the padding length: level 2 gives eight spaces
        /// then "2.name".
        /// </summary>
        public static void DumpTransform(Transform t, StringBuilder sb=null, int level=0)
        {
            bool needlog = false;
            if(sb == null)
            {
                sb = new StringBuilder();
                needlog = true;
            }
            string space = "                                                                                                                         ";
            if(level*4 >= space.Length)
            {
                sb.Append(space);
            }
            else
            {
                sb.Append(space.Substring(0, level*4));
            }
            sb.Append(level).Append('.').AppendLine(t.name);
            foreach(Transform c in t)
            {
                DumpTransform(c, sb, level+1);
            }
            if(needlog)	
            {
                DDLog.Log1("Transform结构", sb);
            }
        }
    }
}
