/*
 * Sets up shared services once at startup. It sets the language to automatic, registers two
 * consumable purchase items, sets the app number and initialises purchases. It then fills in the
 * publisher type, the store link and the Android and iOS ad keys as static fields, and finally
 * reads the ad singleton.
 */
using UnityEngine;
using RENLAVO;
using CC;
using FF;
using UI;
using MM;
using GG;

public class GameGlobalInit
{
    private static bool sIsInited = false;

    public static void Init()
    {
        if( sIsInited)
        {
            return;
        }
        // The flag is set before any setup step runs, so later calls return at once even if a step
        // below throws.
        sIsInited = true;

        DDLang.SetLangType(DDLang.LangType.auto);

        // The items are registered and pGlobalAppNum is set before Init is called.
        DDIap.sInstance.RegComsumable可消耗("item01");
        DDIap.sInstance.RegComsumable可消耗("item02");

        DDIap.sInstance.pGlobalAppNum = 1003;
        DDIap.sInstance.Init();

        DDGlobalData.PUBLISHER_TYPE = DDGlobalData.enumPUBLISHER_TYPE.GT7;
        DDGlobalData.APPSTORE_URL = "https://appstore.example/app/sample-game/id0000000000";

        DDGlobalData.ANDROID_ADMOB_APPID = "YOUR_ANDROID_ADMOB_APPID";
        DDGlobalData.ANDROID_ADMOB_BANNER = "YOUR_ANDROID_ADMOB_BANNER";
        DDGlobalData.ANDROID_ADMOB_PAGE = "YOUR_ANDROID_ADMOB_PAGE";
        DDGlobalData.ANDROID_ADMOB_REWARD_VIDEO = "YOUR_ANDROID_ADMOB_REWARD_VIDEO";

        DDGlobalData.IOS_ADMOB_APPID = "YOUR_IOS_ADMOB_APPID";
        DDGlobalData.IOS_ADMOB_BANNER = "YOUR_IOS_ADMOB_BANNER";
        DDGlobalData.IOS_ADMOB_PAGE = "YOUR_IOS_ADMOB_PAGE";
        DDGlobalData.IOS_ADMOB_REWARD_VIDEO = "YOUR_IOS_ADMOB_REWARD_VIDEO";

        //FaceBook AudienceNetwork
        DDGlobalData.ANDROID_FACEBOOK_BANNER_KEY = "xxxxxxxxxx";
        DDGlobalData.ANDROID_FACEBOOK_PAGE_KEY = "YOUR_ANDROID_FACEBOOK_PAGE_KEY";

        DDGlobalData.IOS_FACEBOOK_BANNER_KEY = "xxxxxxxxxx";
        DDGlobalData.IOS_FACEBOOK_PAGE_KEY = "YOUR_IOS_FACEBOOK_PAGE_KEY";

        // sInstance is read only after every ad key has been assigned, and the local variable is
        // not used afterwards.
        DDAd ad = DDAd.sInstance;
    }
    
}
