/*
 * Android ad backend that forwards banner, rewarded and page ad calls by method name to the native
 * singleton from DDAndroidClass.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
	public class DDAndroidAD : IDDAD, IDDAdBanner, IDDAdReward, IDDAdPage
	{
		
		public DDAndroidAD()
		{
		}

		public void BannerAdDestroy()
		{
			DDAndroidClass.GetInstance().Call("BannerAdDestroy");
		}

		public void BannerAdShow(bool aBottom = true)
		{
			DDAndroidClass.GetInstance().Call("BannerAdShow", aBottom);
		}

		public bool PageAdIsReady()
		{
			return DDAndroidClass.GetInstance().Call<bool>("PageAdIsReady");
		}

		public bool RewardAdIsReady()
		{
			return DDAndroidClass.GetInstance().Call<bool>("RewardAdIsReady");
		}

        /// <summary>
        /// The callback reports only whether the native show was requested, not whether the reward
        /// was earned. When no ad is ready, the callback is called with false at once.
        /// </summary>
        public void RewardAdShow(Action<bool> aBonusAction = null)
		{
            bool isSuccess = false;
			if(RewardAdIsReady())
			{
                isSuccess = true;
				DDAndroidClass.GetInstance().Call("RewardAdShow");
			}
			if (aBonusAction != null)
				aBonusAction(isSuccess);
		}

		/// <summary>
		/// Same pattern as RewardAdShow, but it checks PageAdIsReady and calls the native
		/// PageAdShow.
		/// </summary>
		public void __不要直接调用PageAdShowNow立刻无条件显示(Action<bool> aBonusAction = null)
		{
			bool isSuccess = false;
			if (PageAdIsReady())
			{
				isSuccess = true;
				DDAndroidClass.GetInstance().Call("PageAdShow");
			}
			if (aBonusAction != null)
				aBonusAction(isSuccess);
		}
	}
}
