/*
 * Debug assertions that, on failure, call DDDebug.BreakVCSharp, copy the message to the clipboard,
 * show a message box and log through DDLog.Log1. Every public check carries Conditional("DEBUG"),
 * so without that symbol the calls and their argument expressions are removed at compile time. All
 * checks route through Break, which throttles the message box with the shared sLastFrame counter.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
    public class DDAssert
    {
        public static string GetStackTraceModelName()
        {
            // Returns constant text, so the copied report holds only the message and this
            // constant.
            return "堆栈空";
        }

        static void Break(string msg = null)
        {
            DDDebug.BreakVCSharp();
            if (msg == null)
            {
                msg = "出错了";
            }
            var stack = GetStackTraceModelName();
            stack = msg + "，DDAssert 堆栈信息已复制: \n" + stack;
            
            // The clipboard is overwritten on every failure, even when the message box below is
            // skipped.
            GUIUtility.systemCopyBuffer = stack;
            // Shows at most one box per two rendered frames: after a box at frame 100, a failure
            // at frame 101 is only copied and logged, and one at frame 102 shows a box again.
            if (sLastFrame == -1 || sLastFrame + 2 <= Time.renderedFrameCount)
            {
                sLastFrame = Time.renderedFrameCount;
                DDMsg.msgBox(stack);
            }
        }
        /// <summary>
        /// -1 means no box has been shown yet.
        /// </summary>
        static int sLastFrame = -1;
        [System.Diagnostics.Conditional("DEBUG")]
        public static void IsTrue(bool b, UnityEngine.Object go = null)
        {
            if (!b)
            {
                Break();
                // UnityEngine.Object's bool conversion is false for null and for destroyed
                // objects, so a destroyed context object falls back to the plain log.
                if (go)
                {
                    DDLog.Log1("出错了", go);
                }
                else
                {
                    DDLog.Log1("出错了");
                }
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void IsTrue(bool b, string msg, UnityEngine.Object go = null)
        {
            if (!b)
            {
                Break(msg);
                if (go)
                {
                    DDLog.Log1("出错了", msg, go);
                }
                else
                {
                    DDLog.Log1("出错了", msg);
                }
            }
        }


        [System.Diagnostics.Conditional("DEBUG")]
        public static void IsFalse(bool b, UnityEngine.Object go = null)
        {
            if (b)
            {
                Break();
                if (go)
                {
                    DDLog.Log1("出错了", go);
                }
                else
                {
                    DDLog.Log1("出错了");
                }
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void IsFalse(bool b, string msg, UnityEngine.Object go = null)
        {
            if (b)
            {
                Break(msg);
                if (go)
                {
                    // Here the text and msg are joined into one string, while the IsTrue overload
                    // with msg passes them to Log1 as separate arguments.
                    DDLog.Log1("出错了, " + msg, go);
                }
                else
                {
                    DDLog.Log1("出错了, " + msg);
                }
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void IsNotNull(System.Object obj, UnityEngine.Object go = null)
        {
            if (obj == null)
            {
                Break();
                if (go)
                {
                    DDLog.Log1("出错了", go);
                }
                else
                {
                    DDLog.Log1("出错了");
                }
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void IsNotNull(System.Object obj, string msg, UnityEngine.Object go = null)
        {
            if (obj == null)
            {
                Break(msg);
                if (go)
                {
                    DDLog.Log1("出错了, " + msg, go);
                }
                else
                {
                    DDLog.Log1("出错了, " + msg);
                }
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void IsNull(System.Object obj, UnityEngine.Object go = null)
        {
            if (obj != null)
            {
                Break();
                if (go)
                {
                    DDLog.Log1("出错了", go);
                }
                else
                {
                    DDLog.Log1("出错了");
                }
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void IsNull(System.Object obj, string msg, UnityEngine.Object go = null)
        {
            if (obj != null)
            {
                Break(msg);
                if (go)
                {
                    DDLog.Log1("出错了, " + msg, go);
                }
                else
                {
                    DDLog.Log1("出错了, " + msg);
                }
            }
        }
    }
}
