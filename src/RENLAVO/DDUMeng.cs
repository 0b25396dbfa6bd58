/*
 * Starts the Umeng analytics SDK on Android through JNI and forwards named events to it.
 * StartUMeng reads the app key from DDXmlSettings and the channel from DDMacro. It stops silently
 * without a key and shows a message when either value is empty. Otherwise it initializes
 * UMConfigure with the current Unity activity and sets page collection to automatic. OnEvent sends
 * nothing until StartUMeng has stored the MobclickAgent class.
 */
using System;
using UnityEngine;

// 友盟分析 https://mobile.umeng.com/
namespace RENLAVO
{
    class DDUMeng
    {
        string appKey;
        string appName;

        static AndroidJavaObject sUnityPlayerActivity;
        static AndroidJavaClass sMobclickAgent = null;

        public static void StartUMeng()
        {
            string aAppKey = DDXmlSettings.GetSetting("android_umeng_app_id", false);
            string aAppChannel = DDMacro.GetMBML模板单目录();
            DDLog.Log(new object[]{"StartUMeng aAppKey", aAppKey, "aAppChannel", aAppChannel});
            // A null key also comes back when the settings lookup fails, and GetSetting has
            // already shown its own message box in that case.
            if (aAppKey == null)
            {
                return;
            }
            if (aAppKey == null || aAppKey.Equals(string.Empty)
                || aAppChannel == null || aAppChannel.Equals(string.Empty))
            {
                DDMsg.msgBox("缺少 umeng 的 key 设置");
                return;
            }

            var umtConfigure = new AndroidJavaClass("com.umeng.commonsdk.UMConfigure");
            umtConfigure.CallStatic("setLogEnabled", true);
            // The activity is cached statically because OnEvent passes it as the context for every
            // event.
            sUnityPlayerActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            umtConfigure.CallStatic("init", sUnityPlayerActivity, aAppKey, aAppChannel, 1, null);

            //启动页面统计
            AndroidJavaClass umAnalyticsMobClickAgent = new AndroidJavaClass("com.umeng.analytics.MobclickAgent");
            // The $ names PageMode as a nested Java class, and AUTO is read as its static enum
            // constant.
            AndroidJavaClass umPageMode = new AndroidJavaClass("com.umeng.analytics.MobclickAgent$PageMode");
            AndroidJavaObject umAuto = umPageMode.GetStatic<AndroidJavaObject>("AUTO");
            umAnalyticsMobClickAgent.CallStatic("setPageCollectionMode", umAuto);
            Debug.Log("setPageCollectionMode, " + umAuto);
            sMobclickAgent = umAnalyticsMobClickAgent;

            Debug.Log("UMENG INITTED");
        }

        public static void OnEvent(string eventName)
        {
            // Before a successful start this does nothing; otherwise every event goes under the
            // single id "anyevent", with eventName as its value.
            if (sMobclickAgent != null)
            {
                //统计 event 事件
                sMobclickAgent.CallStatic("onEvent", sUnityPlayerActivity, "anyevent", eventName);
            }
        }
    }
}
