/*
 * Ad backend that only logs each call. Rewarded and page ads always report ready, and their show
 * methods call the callback with true at once without showing anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	class DDEmptyAD : IDDAD, IDDAdBanner, IDDAdReward, IDDAdPage
	{
		#region interface
		public void BannerAdShow(bool aBottom = true)
		{
			DDLog.LogMethod();
		}

		public void BannerAdDestroy()
		{
			DDLog.LogMethod();
		}

		public bool RewardAdIsReady()
		{
			DDLog.LogMethod();
			
			return true;
		}

		public void RewardAdShow(Action<bool> aBonusAction = null)
		{
			DDLog.LogMethod();
			
			if (aBonusAction != null)
				aBonusAction(true);
		}

		public bool PageAdIsReady()
		{
			DDLog.LogMethod();
			
			return true;
			
		}

		public void __不要直接调用PageAdShowNow立刻无条件显示(Action<bool> aBonusAction = null)
		{
			DDLog.LogMethod();
			
			if (aBonusAction != null)
				aBonusAction(true);
		}

		#endregion
		
		
	}
}
