/*
 * Lazily gets and caches the object returned by the Java class's static getInstance. Every Android
 * backend calls into this one object.
 */
using UnityEngine;


namespace RENLAVO
{
    class DDAndroidClass
    {
        static AndroidJavaObject myInstance = null;

        public static AndroidJavaObject GetInstance()
        {
            if (myInstance == null)
            {
                AndroidJavaClass clz = new AndroidJavaClass("com.dd.DDAndroidClass");
                myInstance = clz.CallStatic<AndroidJavaObject>("getInstance");
            }
            return myInstance;
        }

    }
}
