/*
 * Static wrappers over Android Java calls: each helper opens a Java class handle, calls one static
 * method, disposes the handle and returns the result. The schema methods always return false, and
 * the device ID is read from the Android secure settings.
 */
using UnityEngine;

namespace RENLAVO
{
    class DDPlatformUtil
    {
        public static bool HasPackage(string packageName) {
            AndroidJavaClass clz = new AndroidJavaClass("dd.util.DDPlatformUtil");
            bool res = clz.CallStatic<bool>("HasPackage", packageName);
            clz.Dispose();
            return res;
        }

        /// <summary>
        /// The mainActivity parameter defaults to the Unity player activity name and is passed on
        /// unchanged with the package name.
        /// </summary>
        public static bool StartPackage(string packageName, string mainActivity = "com.unity3d.player.UnityPlayerActivity"){
            AndroidJavaClass clz = new AndroidJavaClass("dd.util.DDPlatformUtil");
            bool res = clz.CallStatic<bool>("StartPackage", packageName, mainActivity);
            clz.Dispose();
            return res;
        }

        public static void MoveUnityAppToBack()
        {
            AndroidJavaClass clz = new AndroidJavaClass("dd.util.DDPlatformUtil");
            clz.CallStatic("MoveUnityAppToBack");
            clz.Dispose();
        }

        public static bool HasSchema(string schemaName) {
            return false;
        }

        public static bool OpenSchema(string schemaName)
        {
            return false;
        }

        public static string GetAdmobDeviceID() {
       
            try
            {
                var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                var context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                var contentResolver = context.Call<AndroidJavaObject>("getContentResolver");
                var setting = new AndroidJavaClass("android.provider.Settings$Secure");
                string androidId = setting.GetStatic<string>("ANDROID_ID");

                // Settings.Secure.getString takes the content resolver and the ANDROID_ID key name
                // read just above.
                string deviceId = setting.CallStatic<string>("getString", contentResolver, androidId);

                setting.Dispose();
                contentResolver.Dispose();
                context.Dispose();
                unityPlayer.Dispose();

                return deviceId;
            }
            catch (System.Exception)
            {
                // Any Java error during the lookup returns an empty string rather than throwing.
                return string.Empty;
            }
        }
    }
}
