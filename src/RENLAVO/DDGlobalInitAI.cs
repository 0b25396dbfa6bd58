/*
 * Holds static publisher, ad and analytics settings and bootstraps shared services when a
 * DDGlobalInitAI wakes. Awake returns early if an object named DDShareComponents already exists.
 * Otherwise it loads that prefab, keeps it across scene loads and, once per process, runs game
 * init, starts the analytics SDKs, logs a start event, uploads a startup event and registers a
 * resume handler. Update turns an Escape key release into a localized confirm box whose yes answer
 * moves the app to the background.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;

namespace RENLAVO
{
public class DDGlobalData
{
	public static string APPSTORE_URL = null;
    public enum enumPUBLISHER_TYPE
    {
        UNSET,
        DD0,
        GT7,
    }
    public static string APPSTORE_STOREID
    {
        get
        {
            // Takes the text after "/id" up to an optional query string, e.g. a URL ending
            // "/id123?x=1" gives "123"; a null APPSTORE_URL throws here.
            int idx = APPSTORE_URL.IndexOf("/id");
            idx += "/id".Length;
            int idxEnd = APPSTORE_URL.IndexOf('?', idx);
            string id = null;
            // Without a '?', IndexOf returns -1, so the rest of the string is taken.
            if (idxEnd > 0)
            {
                id = APPSTORE_URL.Substring(idx, idxEnd - idx);
            }
            else 
            {
                id = APPSTORE_URL.Substring(idx);
            }
            return id;
        }
    }

    public static string ANDROID_ADMOB_APPID;
    public static string ANDROID_ADMOB_BANNER;
    public static string ANDROID_ADMOB_PAGE;
    public static string ANDROID_ADMOB_REWARD_VIDEO;
    public static string IOS_ADMOB_APPID;
    public static string IOS_ADMOB_BANNER;
    public static string IOS_ADMOB_PAGE;
    public static string IOS_ADMOB_REWARD_VIDEO;
    static void myCheckGlobalData(string label, string value)
    {
        // Values beginning with "xxx" in any letter case are reported just like null.
        if (value == null || value.ToLower().StartsWith("xxx"))
        {
            DDLog.LogError1("label=" + label + ", value=" + value);
            DDMsg.msgBox("需要设置全局信息, label=" + label + ", value=" + value);
        }
    }
    public static string ANDROID_FACEBOOK_BANNER_KEY;
    public static string ANDROID_FACEBOOK_PAGE_KEY;
    public static string IOS_FACEBOOK_BANNER_KEY;
    public static string IOS_FACEBOOK_PAGE_KEY;
    public static string ANDROID_APPODEAL_KEY;
    public static string IOS_APPODEAL_KEY;
    public static string XQ_UMENG_YOUMENG_ID;
    public static string XQ_BAIDU_MTJ_ID;
    public static string XQ_BAIDU_MTJ_CHANNEL;
    public static enumPUBLISHER_TYPE PUBLISHER_TYPE;
    internal static void CheckGlobalData()
    {
        // The check runs through DDDelay.DelayCall with a delay of 0 rather than inline, and it
        // covers PUBLISHER_TYPE only.
        DDDelay.DelayCall(0, () => 
            {
                CheckGlobalData1();
            });
    }

    internal static void CheckGlobalData1()
    {
        if (PUBLISHER_TYPE == enumPUBLISHER_TYPE.UNSET)
        {
            DDLog.LogError(new object[] { "label=PUBLISHER_TYPE", enumPUBLISHER_TYPE.UNSET });
            DDMsg.msgBox("需要设置全局信息, label=PUBLISHER_TYPE, " + enumPUBLISHER_TYPE.UNSET);
        }
    }
}

public class DDGlobalInitAI : MonoBehaviour
{
    static bool sCatchLogError = false;

    [NonSerialized]
    static string DD_LIB_VERSION = "V109-2018-06-06";

    private void Awake()
    {
        if (! sCatchLogError)
        {
            sCatchLogError = true;
        }
        // The shared object already exists; the clone created below is renamed so this lookup
        // finds it, making later DDGlobalInitAI instances stop here.
        if (GameObject.Find("DDShareComponents"))
        {
            return;
        }

        Debug.Log("Android Studio 的过滤器括号开始==>(/AndroidRuntime)|(/Unity)[^(/UnityMain)]|(/DDLOG)");

        UnityEngine.Object sourceGo = DDResourcesDD.Load("DDShareComponents");
        GameObject go = UnityEngine.Object.Instantiate(sourceGo) as GameObject;
        // Instantiate appends "(Clone)" to the name; restoring the prefab name keeps the Find
        // check above matching.
        go.name = sourceGo.name;
        DontDestroyOnLoad(go);

        // sGlobalInit is static, so the SDK start-up and event registration happen once per
        // process, even if the shared object is recreated later.
        if (!sGlobalInit)
        {
            sGlobalInit = true;
            GameGlobalInit.Init();

            DDBaiduMTJ.StartMTJ();
            DDUMeng.StartUMeng();

            DDAnalytics.LogEvent("Start Game");

            //通知后端服务器，用户启动时间点
            DDMTDelayCallManager ddMTDelayCallManager = DDMTDelayCallManager.sInstance;
            _DDUploadInfo.UploadStartupEvent();

            // Only resumes (isPause false) log and upload an event; pauses are ignored.
            DDApplicationPause.sInstance.AddApplicationPauseCallback((isPause) =>
            {
                if (!isPause)
                {
                    DDInterface.sInstance.log.LogEvent("Resume Game");
                    _DDUploadInfo.UploadResumeEvent内部时间限制了频率();
                }
            });
        }
    }
    static bool sGlobalInit;

    public void Update()
    {
        // GetKeyUp fires once per release, so each press opens one confirm box, with Chinese or
        // English text chosen by DDLang.IsCN_OR_TW.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (DDLang.IsCN_OR_TW())
            {
                DDMsg.confirmBox("您是需要退出游戏吗?", "请问",
                    (bool aYes) =>
					{
                		if (aYes)
                		{
							DDPlatformUtil.MoveUnityAppToBack();
						}
	                });
            }
            else
            {

				DDMsg.confirmBox("Want to quit this game?", "Question",
					(bool aYes) =>
					{
						if (aYes)
						{
							DDPlatformUtil.MoveUnityAppToBack();
						}
					});
            }
        }
    }

}
}
