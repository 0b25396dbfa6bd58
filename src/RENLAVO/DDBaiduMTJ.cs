/*
 * Starts the Baidu Mobile Statistics service on Android and forwards named events to it. StartMTJ
 * reads the app key from settings and the channel from DDMacro, looks up the Java StatService
 * class and the current Unity activity once, configures the service and starts it. LogEvent does
 * nothing until that class has been found, so StartMTJ must run first for any event to be sent.
 */
using System;
using UnityEngine;

class __clz不能有多个宏 {}
namespace RENLAVO
{
    /// <summary>
    /// 百度统计
    /// </summary>
	public class DDBaiduMTJ
	{
		static AndroidJavaClass sBaiduMTjClazz = null;
        
        /// <summary>
        /// This is set before the lookup is tried, so a failed lookup is never retried and the
        /// class stays null.
        /// </summary>
        static bool sIsGotJavaClass = false;
		static AndroidJavaObject sUnityPlayerActivityContext = null;

		public DDBaiduMTJ(){
		}

		public static void StartMTJ(){
			
			var appKey = DDXmlSettings.GetSetting("android_mtj_app_id");
			var channel = DDMacro.GetMBML模板单目录();
			DDLog.Log("StartMTJ appKey", appKey, "channel", channel);
			
			// A missing key setting returns silently. An empty key, or a null or empty channel,
			// shows a message box instead.
			if(appKey == null){
				return;
			}
			if( appKey == null || appKey.Equals(string.Empty) || channel == null || channel.Equals(string.Empty)){
				DDMsg.msgBox("缺少mtj的key设置");
				return;
			}

			GetJavaClass();
			if(sBaiduMTjClazz == null){
				DDLog.Log("StartMTJ Failed");
				return;
			}
			sBaiduMTjClazz.CallStatic("setDebugOn", false);
			sBaiduMTjClazz.CallStatic("setAppKey", appKey);
			if (channel != null && !channel.Equals(string.Empty))
			{
				sBaiduMTjClazz.CallStatic("setAppChannel", sUnityPlayerActivityContext, channel, true);
			}
			
			sBaiduMTjClazz.CallStatic("enableDeviceMac", sUnityPlayerActivityContext, false);

			sBaiduMTjClazz.CallStatic("start", sUnityPlayerActivityContext);
			
			Debug.Log("MTJ INITTED");
		}

		public static void LogEvent(string name ){
			if (sBaiduMTjClazz == null){
				return;
			}
			// Every event is sent under one fixed first string, with the cleaned name as the next
			// argument.
			sBaiduMTjClazz.CallStatic("onEvent", sUnityPlayerActivityContext, "任意事件", name);
		}
		
		static void GetJavaClass(){
			if(sIsGotJavaClass){
				return;
			}
			try
			{   
                sIsGotJavaClass = true;
                AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                sUnityPlayerActivityContext = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			   
				sBaiduMTjClazz = new AndroidJavaClass("com.baidu.mobstat.StatService");
				
			}
			catch (Exception e)
			{
				DDLog.Log(e);
			}
		}
		
		
	}
}
