/*
 * Unity component whose public parameterless methods each trigger one ad, in-app purchase,
 * download, hour-glass, scene or banner action through DDAd, DDIap, DDWWW and related helpers, and
 * report the outcome with DDMsg message boxes or DDLog. The purchase flow needs an order:
 * OnIapInit registers the four product IDs and the app number before calling Init, and the
 * product-info and Buy methods then use those same IDs. mIsInited makes that setup run at most
 * once per component instance.
 */
using RENLAVO;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
	public class AdIapDemoAI : MonoBehaviour
	{
		/// <summary>
		/// Set by the first OnIapInit call so registration and Init happen only once for this
		/// instance.
		/// </summary>
		bool mIsInited=false;

		/// <summary>
		/// Product IDs shared by the Reg calls in OnIapInit and by the lookup and Buy methods, so
		/// each ID stays the same everywhere it is used.
		/// </summary>
		public const string ITEM_IC = "item_consumable";
        public const string ITEM_INC = "item_nonconsumable";
        public const string ITEM_SUBW = "item_subscription_auto";
        public const string ITEM_SUBM = "item_subscription_auto_m";

		float mLastTime;	

		void Start()
		{
		}

		public void RewardAdOnIsReady()
		{
			// Only logs the readiness flag; nothing is shown.
			DDLog.Log(DDAd.sInstance.RewardAdIsReady());
		}

		public void RewardAdOnShow()
		{
			// The callback flag says whether a reward was earned, and it picks which of two
			// message boxes appears.
			DDAd.sInstance.RewardAdShow((bool aSucces) => {
                if (aSucces)
                {
					DDMsg.msgBox("DDAd.sInstance.RewardAdShow      有   收到奖励");
                }
                else
                {
					DDMsg.msgBox("DDAd.sInstance.RewardAdShow ****没有****   奖励");
                }
            });
		}

		public void PageAdOnIsReady()
		{
			DDLog.Log(DDAd.sInstance.PageAdIsReady());
		}
		public void PageAdOnShow()
		{
			// No readiness check is made here before the call; the callback flag picks one of two
			// message boxes.
			DDAd.sInstance.__不要直接调用PageAdShowNow立刻无条件显示((bool aSucces) => {
                if (aSucces)
                {
					DDMsg.msgBox("DDAd.sInstance.PageAdShow     有    点击");
                }
                else
                {
					DDMsg.msgBox("DDAd.sInstance.PageAdShow ****没有**** 点击");
                }
            });
		}

		public void OnMoreApps()
		{
			DDMoreApps.Open();
		}

		public void OnIapInit()
        {
			DDLog.LogMethod();
			// Later calls only log and return, so pressing init twice does not register the
			// products a second time.
			if(mIsInited)
			{
				return;
			}
			mIsInited = true;
            DDIap.sInstance.RegComsumable可消耗(ITEM_IC);
            DDIap.sInstance.RegNonComsumable不可消耗(ITEM_INC);
            DDIap.sInstance.RegSubscription订阅(ITEM_SUBW);
            DDIap.sInstance.RegSubscription订阅(ITEM_SUBM);
            // Set before Init; the same value is also sent as the appnum parameter by the upload
            // URL builders.
            DDIap.sInstance.pGlobalAppNum = 7777;
            // Init runs last, after every product and the app number are in place.
            DDIap.sInstance.Init();
        }

        public void OnShowProductInfo()
        {
            DDMsg.msgBox(DDIap.sInstance.GetProductName(ITEM_IC));
            DDMsg.msgBox(DDIap.sInstance.GetProductPrice(ITEM_IC));
            DDMsg.msgBox(DDIap.sInstance.GetProductName(ITEM_INC));
            DDMsg.msgBox(DDIap.sInstance.GetProductPrice(ITEM_INC));
            DDMsg.msgBox(DDIap.sInstance.GetProductName(ITEM_SUBW));
            DDMsg.msgBox(DDIap.sInstance.GetProductPrice(ITEM_SUBW));
            DDMsg.msgBox(DDIap.sInstance.GetProductName(ITEM_SUBM));
            DDMsg.msgBox(DDIap.sInstance.GetProductPrice(ITEM_SUBM));
        }

        public void OnIapBuy1111()
        {
            // A null or empty errInfo counts as success; otherwise the failure box includes
            // errInfo, here as a separate argument rather than joined into the text.
            DDIap.sInstance.Buy(ITEM_IC, (string aItemID, string errInfo) =>
            {
                if (string.IsNullOrEmpty(errInfo))
                {
                    DDMsg.msgBox("购买" + aItemID + "成功");
                }
                else
                {
                    DDMsg.msgBox("购买" + aItemID + "失败", errInfo);
                }
            });
        }

        public void OnIapBuy2222()
        {
            DDIap.sInstance.Buy(ITEM_INC, (string aItemID, string errInfo) =>
            {
                if (string.IsNullOrEmpty(errInfo))
                {
                    DDMsg.msgBox("购买" + aItemID + "成功");
                }
                else
                {
                    DDMsg.msgBox("购买" + aItemID + "失败" + errInfo);
                }
            });
        }

        public void OnIapBuy3333W()
        {
            DDIap.sInstance.Buy(ITEM_SUBW, (string aItemID, string errInfo) =>
            {
                if (string.IsNullOrEmpty(errInfo))
                {
                    DDMsg.msgBox("购买" + aItemID + "成功");
                }
                else
                {
                    DDMsg.msgBox("购买" + aItemID + "失败" + errInfo);
                }
            });
        }

        public void OnIapBuy3333M()
        {
            DDIap.sInstance.Buy(ITEM_SUBM, (string aItemID, string errInfo) =>
            {
                if (string.IsNullOrEmpty(errInfo))
                {
                    DDMsg.msgBox("购买" + aItemID + "成功");
                }
                else
                {
                    DDMsg.msgBox("购买" + aItemID + "失败" + errInfo);
                }
            });
        }

        public void OnRestore()
        {
			DDLog.LogMethod();
            // The callback receives an item ID string, which is shown in a message box.
            DDIap.sInstance.RestoreImmediately((string item) =>
            {
                DDMsg.msgBox("恢复已经购买的", item);
            });
        }

        public void OnCheckBought()
        {
			DDLog.LogMethod();
            // The callback gets the set of bought IDs; it logs the count, then each ID.
            DDIap.sInstance.RegFindBoughtDelay((HashSet<string> aItems)=> {
				DDLog.Log("几个已经购买的", aItems.Count);
				foreach(var id in aItems)
				{
					DDLog.Log("已经购买的item", id);
				}
			});
        }

        public void OnShowHourGlass()
        {
            DDHourGlass.ShowHourGlass();
            // The coroutine is started by name, so renaming OnHideHourGlass would stop the hour
            // glass from hiding.
            StartCoroutine("OnHideHourGlass");
        }

		public IEnumerator OnHideHourGlass()
		{
			// WaitForSeconds uses scaled game time, so the five seconds stretch if Time.timeScale
			// is lowered.
			yield return new WaitForSeconds(5);
			DDHourGlass.HideHourGlass();
		}

		public void Test()
		{
			DDLog.Log("随随便便的测试信息");
		}

		public void OnStartWWW()
		{
			var url = "https://www.welvetia.example/ddad/ad_ini_ios.php";
			Debug.Log("开始下载" + url);
			DDWWW.StartWWW(url, (WWW www, object aUserData) =>
			{
				if(string.IsNullOrEmpty(www.error))
				{
					DDLog.Log("下载" + url + "成功。收到内容");
					DDLog.Log(www.text);
				}
				else
				{
					DDLog.Log("下载" + url + "失败。失败消息" + www.error);
				}
			});
		}


		public void OnGotoMainScene()
		{
			DDLoadLevel.LoadRoot("main");
		}

		public void OnShowBannerTop()
		{
		    // The flag is false for the top banner and true for the bottom one, matching
		    // OnShowBannerBottom.
		    DDAd.sInstance.BannerAdShow(false);
		}

		public void OnShowBannerBottom()
		{
		    DDAd.sInstance.BannerAdShow(true);
		}

		public void OnDestroyBanner()
		{
		    DDAd.sInstance.BannerAdDestroy();
		}

		public void OnBuyNoADSuccess()
		{
		    // Tells DDAd that the no-ads purchase succeeded.
		    DDAd.sInstance.SetBuyNoADSuccess(true);
		}
	}
}
