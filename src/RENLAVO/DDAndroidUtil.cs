/*
 * Reads an application metadata value through a Java helper class, caching the class handle in a
 * static field after the first call.
 */
using UnityEngine;

namespace RENLAVO
{
    public class DDAndroidUtil
    {
        private static AndroidJavaClass sClz = null;

        public static string GetApplicationMeta(string key)
        {
            try
            {
                if (null == sClz)
                {
                    sClz = new AndroidJavaClass("com.dd.DDAndroidUtil");
                }

                return sClz.CallStatic<string>("getAppMetaData", null, key);
            }
            catch (System.Exception ex)
            {
                Debug.Log("出错了KKKKK, ex=" + ex);
                // Any failure is logged and returns the text "null", not a null reference.
                return "null";
            }
        }
    }
}
