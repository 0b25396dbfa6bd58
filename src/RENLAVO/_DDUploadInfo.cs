using System.Text;
using System;

#if ES3
using ES3Types;
#endif

namespace RENLAVO
{
internal class _DDUploadInfo
{
#region 给服务器送什么信息
		static float sLastTime;

		static string startup_url="http://www.welvetia.example/ddad/adv3_20190212/start.php";
		static string resume_url="http://www.welvetia.example/ddad/adv3_20190212/resume.php";
		public enum ParamName
		{
			adv = 0,
			appid = 1,
			appname,
			appversion,
			localtime,
			timezone,
			language,
			platform,
			unityversion,
			screen,
			appnum,
			deviceid,
			keepsecond,
			cputype,
			gputype,
			cpumemorysize,
			gpumemorysize,
			deviceinfo,
			osname,
			shaderlevel,
			twocountry,
			twolanguage,
		}

		public static string GetAdVerion()
		{
			return 2.ToString();
		}

		public static void UploadStartupEvent()
		{
			var url = string.Concat(startup_url, "?", GetUploadUrlParams());
			RENLAVO.DDWWW.StartWWW(url, (UnityEngine.WWW www, object obj)=>
			{
				receivePageInternal(www, "start");
			});
			sLastTime = UnityEngine.Time.realtimeSinceStartup;
		}

		public static void UploadResumeEvent内部时间限制了频率()
		{
			var now = UnityEngine.Time.realtimeSinceStartup;
			var timeFromLastResumeToNow = now - sLastTime;

			if(timeFromLastResumeToNow < 3600 && timeFromLastResumeToNow > -3600)
			{
				return;
			}

			var url = string.Concat(resume_url, "?", GetResumeUrlParams(timeFromLastResumeToNow));
			RENLAVO.DDWWW.StartWWW(url, (UnityEngine.WWW www, object obj)=>
			{
				receivePageInternal(www, "upload");
			});
			sLastTime += timeFromLastResumeToNow;
		}

		static int sPageShowInterval = 30;

		static void receivePageInternal(UnityEngine.WWW www, string type)
		{
		}

		public static int GetPageInterval废弃了没人用了()
		{
			return sPageShowInterval;
		}

		public static string GetAppID()
		{
			return UnityEngine.Application.identifier;
		}

		public static string GetAppName()
		{
			return UnityEngine.Application.productName ;
		}
		
		public static int GetLocalTimeZoneMinute()
		{
			var local = System.DateTime.Now;
			var utc = System.DateTime.UtcNow;
			var deltaMinute = (local - utc).TotalMinutes;
			return (int)System.Math.Round(deltaMinute);
		}

		public static string GetLocalTime()
		{
			return DDDateTool.ToStringDateTime(DDDateTool.Now);
		}

        public static string GetLanguage()
        {
            return UnityEngine.Application.systemLanguage.ToString();
        }

		public static string GetPlatform()
		{
			return "android";
		}

		public static string GetUnityVersion()
		{
			return UnityEngine.Application.unityVersion;
		}
		public static string GetAppVersion()
		{
			return UnityEngine.Application.version;
		}
		public static string GetScreenCurrentResolution()
		{
			return UnityEngine.Screen.currentResolution.ToString();
		}
		public static string GetDeviceID()
		{
			return UnityEngine.SystemInfo.deviceUniqueIdentifier;
		}
		public static string GetCpuType()
		{
			return UnityEngine.SystemInfo.processorType + " * " + UnityEngine.SystemInfo.processorCount;
		}
		public static string GetCpuSpeedInfo()
		{
			return UnityEngine.SystemInfo.processorFrequency.ToString();
		}
		public static string GetGpuType()
		{
			return UnityEngine.SystemInfo.graphicsDeviceName + " * " 
				+ UnityEngine.SystemInfo.graphicsDeviceVendor + " *  * " 
				+ UnityEngine.SystemInfo.graphicsDeviceType;
		}
		public static string GetGpuMemorySize()
		{
			return UnityEngine.SystemInfo.graphicsMemorySize.ToString();
		}
		public static string GetCpuMemorySize()
		{
			return UnityEngine.SystemInfo.systemMemorySize.ToString();
		}
		public static string GetDeviceInfo()
		{
			return UnityEngine.SystemInfo.deviceModel
				+ " * " + UnityEngine.SystemInfo.deviceType
				+ " * " + UnityEngine.SystemInfo.deviceName;
		}
		public static string GetOSName()
		{
			return UnityEngine.SystemInfo.operatingSystem;
		}
		public static string GetShaderLevel()
		{
			return UnityEngine.SystemInfo.graphicsShaderLevel.ToString();
		}

		public static string GetTwoLetterCountry()
		{
			try
			{
				var country = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
				if(string.IsNullOrEmpty(country))
				{
					return "n/a";
				}
				return country;
			}
			catch(System.Exception ex)
			{
				return "n/a";
			}
		}
		public static string GetTwoLetterLanguage()
		{
			try
			{
				var language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				if(string.IsNullOrEmpty(language))
				{
					return "n/a";
				}
				return language;
			}
			catch(System.Exception ex)
			{
				return "n/a";
			}
		}

		public static string GetUploadUrlParams()
		{
				var s = new StringBuilder();
                s.Append(ParamName.adv).Append('=').Append(UnityEngine.WWW.EscapeURL(GetAdVerion())).Append('&')
                    .Append(ParamName.appid).Append('=').Append(UnityEngine.WWW.EscapeURL(GetAppID())).Append('&')
                    .Append(ParamName.appname).Append('=').Append(UnityEngine.WWW.EscapeURL(GetAppName())).Append('&')
                    .Append(ParamName.appversion).Append('=').Append(UnityEngine.WWW.EscapeURL(GetAppVersion())).Append('&')
                    .Append(ParamName.localtime).Append('=').Append(UnityEngine.WWW.EscapeURL(GetLocalTime())).Append('&')
                    .Append(ParamName.timezone).Append('=').Append(UnityEngine.WWW.EscapeURL(GetLocalTimeZoneMinute().ToString())).Append('&')
                    .Append(ParamName.language).Append('=').Append(UnityEngine.WWW.EscapeURL(GetLanguage())).Append('&')
                    .Append(ParamName.platform).Append('=').Append(UnityEngine.WWW.EscapeURL(GetPlatform())).Append('&')
                    .Append(ParamName.unityversion).Append('=').Append(UnityEngine.WWW.EscapeURL(GetUnityVersion())).Append('&')
                    .Append(ParamName.screen).Append('=').Append(UnityEngine.WWW.EscapeURL(GetScreenCurrentResolution())).Append('&')
                    .Append(ParamName.appnum).Append('=').Append(UnityEngine.WWW.EscapeURL(DDIap.sInstance.pGlobalAppNum.ToString())).Append('&')
                    .Append(ParamName.deviceid).Append('=').Append(UnityEngine.WWW.EscapeURL(GetDeviceID())).Append('&')
                    .Append(ParamName.cputype).Append('=').Append(UnityEngine.WWW.EscapeURL(GetCpuType())).Append('&')
                    .Append(ParamName.gputype).Append('=').Append(UnityEngine.WWW.EscapeURL(GetGpuType())).Append('&')
                    .Append(ParamName.cpumemorysize).Append('=').Append(UnityEngine.WWW.EscapeURL(GetCpuMemorySize())).Append('&')
                    .Append(ParamName.gpumemorysize).Append('=').Append(UnityEngine.WWW.EscapeURL(GetGpuMemorySize())).Append('&')
                    .Append(ParamName.deviceinfo).Append('=').Append(UnityEngine.WWW.EscapeURL(GetDeviceInfo())).Append('&')
                    .Append(ParamName.osname).Append('=').Append(UnityEngine.WWW.EscapeURL(GetOSName())).Append('&')
                    .Append(ParamName.shaderlevel).Append('=').Append(UnityEngine.WWW.EscapeURL(GetShaderLevel())).Append('&')
                    .Append(ParamName.twocountry).Append('=').Append(UnityEngine.WWW.EscapeURL(GetTwoLetterCountry())).Append('&')
                    .Append(ParamName.twolanguage).Append('=').Append(UnityEngine.WWW.EscapeURL(GetTwoLetterLanguage())).Append('&')
                    .Remove(s.Length-1, 1);
				return s.ToString();
		}


		public static string GetResumeUrlParams(float aKeeepSeconds)
		{
				var s = new StringBuilder();
                s.Append(ParamName.adv).Append('=').Append(UnityEngine.WWW.EscapeURL(GetAdVerion())).Append('&')
                    .Append(ParamName.appid).Append('=').Append(UnityEngine.WWW.EscapeURL(GetAppID())).Append('&')
                    .Append(ParamName.appname).Append('=').Append(UnityEngine.WWW.EscapeURL(GetAppName())).Append('&')
                    .Append(ParamName.appversion).Append('=').Append(UnityEngine.WWW.EscapeURL(GetAppVersion())).Append('&')
                    .Append(ParamName.localtime).Append('=').Append(UnityEngine.WWW.EscapeURL(GetLocalTime())).Append('&')
                    .Append(ParamName.timezone).Append('=').Append(UnityEngine.WWW.EscapeURL(GetLocalTimeZoneMinute().ToString())).Append('&')
                    .Append(ParamName.language).Append('=').Append(UnityEngine.WWW.EscapeURL(GetLanguage())).Append('&')
                    .Append(ParamName.platform).Append('=').Append(UnityEngine.WWW.EscapeURL(GetPlatform())).Append('&')
                    .Append(ParamName.unityversion).Append('=').Append(UnityEngine.WWW.EscapeURL(GetUnityVersion())).Append('&')
                    .Append(ParamName.screen).Append('=').Append(UnityEngine.WWW.EscapeURL(GetScreenCurrentResolution())).Append('&')
                    .Append(ParamName.appnum).Append('=').Append(UnityEngine.WWW.EscapeURL(DDIap.sInstance.pGlobalAppNum.ToString())).Append('&')
                    .Append(ParamName.deviceid).Append('=').Append(UnityEngine.WWW.EscapeURL(GetDeviceID())).Append('&')
                    .Append(ParamName.keepsecond).Append('=').Append(UnityEngine.WWW.EscapeURL(aKeeepSeconds.ToString())).Append('&')
                    .Append(ParamName.cputype).Append('=').Append(UnityEngine.WWW.EscapeURL(GetCpuType())).Append('&')
                    .Append(ParamName.gputype).Append('=').Append(UnityEngine.WWW.EscapeURL(GetGpuType())).Append('&')
                    .Append(ParamName.cpumemorysize).Append('=').Append(UnityEngine.WWW.EscapeURL(GetCpuMemorySize())).Append('&')
                    .Append(ParamName.gpumemorysize).Append('=').Append(UnityEngine.WWW.EscapeURL(GetGpuMemorySize())).Append('&')
                    .Append(ParamName.deviceinfo).Append('=').Append(UnityEngine.WWW.EscapeURL(GetDeviceInfo())).Append('&')
                    .Append(ParamName.osname).Append('=').Append(UnityEngine.WWW.EscapeURL(GetOSName())).Append('&')
                    .Append(ParamName.shaderlevel).Append('=').Append(UnityEngine.WWW.EscapeURL(GetShaderLevel())).Append('&')
                    .Append(ParamName.twocountry).Append('=').Append(UnityEngine.WWW.EscapeURL(GetTwoLetterCountry())).Append('&')
                    .Append(ParamName.twolanguage).Append('=').Append(UnityEngine.WWW.EscapeURL(GetTwoLetterLanguage())).Append('&')
                    .Remove(s.Length-1, 1);

				return s.ToString();
		}
	}
#endregion	
}
