/*
 * Gives the game one persistent entry point for ads, and passes each call on to
 * DDInterface.sInstance.ad. It records which banner position was last requested, so repeated
 * requests for the same position do nothing. It stores the bought no-ad state as a PlayerPrefs key
 * that blocks banners. For reward and page ads, it shows whichever ad is cached and reports, one
 * frame-safe delay later, whether one was shown.
 */
using UnityEngine;
using System;

namespace RENLAVO
{
    public class DDAd : MonoBehaviour, IDDAD, IDDAdBanner, IDDAdReward, IDDAdPage
    {
        /// <summary>
        /// Created lazily by sInstance as the persistent "__DDAd" object.
        /// </summary>
        private static DDAd _sInstance = null;

        public bool pIsSelfAdSendBonus { get; set; }

        public bool pIsIphone { get { return false; } }

        public bool pIsAndroid { get { return true; } }

        public static DDAd sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    GameObject go = new GameObject();
                    go.name = "__DDAd";
                    GameObject.DontDestroyOnLoad(go);
                    _sInstance = go.AddComponent<DDAd>();
                }
                return _sInstance;
            }

        }

        /// <summary>
        /// Starts at -40 so that IsPageAfter40Sec is already true at startup: 0 - (-40) = 40, which
        /// is at least 40.
        /// </summary>
        static float sPageLastOpenTime = -40f;
        static bool IsPageAfter40Sec()
        {
            return Time.realtimeSinceStartup - sPageLastOpenTime >= 40f;
        }

        static void UpdatePageOpenTime()
        {
            sPageLastOpenTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Tracks the last banner request, so BannerAdShow only reaches the ad layer when the state
        /// or position changes.
        /// </summary>
        bool mBannerShowed = false;
        bool mBannerLastIsBottom = false;
        void Awake()
         {
            //当异步广告的回调还未来到 但是广告是有缓存的情况下可能导致重启发生 所以需要直接调用这个方法
            DDInterface.sInstance.ad.PageAdIsReady();
        }

        public void SkipNextBGSelfAd()
        {
            DDForegroundEvent.SkipNextBGEvent();
        }
        /// <summary>
        /// On success, it writes and saves the no-ad key, removes any banner and cancels any
        /// delayed call filed under that key. On failure, it deletes the key and schedules a
        /// one-second delayed call under the same name.
        /// </summary>
        public void SetBuyNoADSuccess(bool success = true)
        {
            if (success)
            {
                PlayerPrefs.SetString("__dd__noad__", "yes");
                GamePref.sInstance.Save();
                sInstance.BannerAdDestroy();

                DDDelay.DelayKill("__dd__noad__");
            }
            else
            {
                PlayerPrefs.DeleteKey("__dd__noad__");
                GamePref.sInstance.Save();
                DDDelay.DelayCall("__dd__noad__", 1f, () =>
                {

                    if (Application.identifier == "com.publisher.g1000")
                    {
                        //do nothing
                    }
                });
            }

        }

        /// <summary>
        /// Only the key's presence matters, not its value.
        /// </summary>
        public static bool IsNoAd()
        {
            return PlayerPrefs.HasKey("__dd__noad__");
        }

        public void BannerAdShow(bool aBottom = true)
        {
            if (IsNoAd()) return;

            // For example, a banner shown at the bottom and then requested at the top is destroyed
            // and shown again at the top; asking for the bottom a second time does nothing.
            if (!mBannerShowed || mBannerLastIsBottom != aBottom)
            {
                if (mBannerShowed)
                {
                    BannerAdDestroy();
                }
                mBannerShowed = true;
                mBannerLastIsBottom = aBottom;
                ((IDDAdBanner)DDInterface.sInstance.ad).BannerAdShow(aBottom);
            }

        }

        public void BannerAdDestroy()
        {
            if (mBannerShowed)
            {
                mBannerShowed = false;
                DDInterface.sInstance.ad.BannerAdDestroy();
            }

        }

        /// <summary>
        /// True if either ad kind is cached, which matches the fallback order in RewardAdShow.
        /// </summary>
        public bool RewardAdIsReady()
        {
            return DDInterface.sInstance.ad.RewardAdIsReady() || DDInterface.sInstance.ad.PageAdIsReady();
        }
        public void RewardAdShow(Action<bool> aBonusAction = null)
        {


            DDLog.Log("调用了RewardAdShow()");

            // The page-open time is stamped even when no ad ends up shown.
            UpdatePageOpenTime();

            bool ret = false;
            // A reward ad is preferred and a page ad is the fallback. The inner callbacks are
            // empty, so ret only says whether a cached ad was shown, not whether it was watched.
            if (DDInterface.sInstance.ad.RewardAdIsReady())
            {
                ret = true;
                DDLog.Log("激励有缓存，直接 显示激励广告 RewardAdShow()");
                ((IDDAdReward)DDInterface.sInstance.ad).RewardAdShow((bool b) => { });
            }
            else if (DDInterface.sInstance.ad.PageAdIsReady())
            {
                ret = true;
                DDLog.Log("插页有缓存 间接 __不要直接调用PageAdShowNow立刻无条件显示()");
                ((IDDAdPage)DDInterface.sInstance.ad).__不要直接调用PageAdShowNow立刻无条件显示((bool b) => { });
            }
            else
            {
                DDLog.Log("激励和插页都无缓存 不会显示任何广告");
            }

            if (aBonusAction != null)
            {
                // The caller's callback is run through DDDelay with zero delay instead of inline.
                DDDelay.DelayCall(0f, () =>
                {
                    //不知道这里为什么会引起卡死 所以用DDDelayCall代替
                    aBonusAction(ret);

                });
            }
        }

        public bool PageAdIsReady()
        {
            return DDInterface.sInstance.ad.PageAdIsReady();
        }

        /// <summary>
        /// Same pattern as RewardAdShow, but only page ads are considered.
        /// </summary>
        public void __不要直接调用PageAdShowNow立刻无条件显示(Action<bool> aBonusAction = null)
        {
            DDLog.Log("调用了 __不要直接调用PageAdShowNow立刻无条件显示()");

            UpdatePageOpenTime();

            bool ret = false;

            if (DDInterface.sInstance.ad.PageAdIsReady())
            {
                ret = true;
                DDLog.Log("插页有缓存，会显示插页广告  __不要直接调用PageAdShowNow立刻无条件显示()");
                ((IDDAdPage)DDInterface.sInstance.ad).__不要直接调用PageAdShowNow立刻无条件显示((bool b) => { });
            }
            else
            {
                DDLog.Log("__不要直接调用PageAdShowNow立刻无条件显示() 不会显示任何东西");
            }

            if (aBonusAction != null)
            {
                DDDelay.DelayCall(0f, () =>
                {
                    //不知道这里为什么会引起卡死 所以用DDDelayCall代替
                    aBonusAction(ret);

                });
            }
        }
    }
}//namespace DD
