/*
 * Shares a screenshot with promotional text through the VSSHARE sharing component. DoShareNative
 * first calls DDAd.sInstance.SkipNextBGSelfAd. It then asks DDDelay to run a callback every frame
 * until HasVSSHARE finds the component, and HasVSSHARE creates the component's prefab when it is
 * missing. Once the component exists, the callback subscribes to the screenshot event and requests
 * a screenshot. When that event fires, _DoShare builds the message and shares it, but only if the
 * component holds a screenshot sprite.
 */
using UnityEngine;
using System;
using TalroDor.SharingSystem;

namespace RENLAVO
{
	public class DDShare
	{
        public DDShare ()
        {
        }

        public static string GetAppName()
        {
			return Application.productName;
        }

        public static string GetAppUrl()
        {
			return "https://play.google.com/store/apps/details?id=" + Application.identifier;
        }

        public static string GetAndroidAppUrl()
        {
			return "https://play.google.com/store/apps/details?id=" + Application.identifier;
        }

        public static string GetIOSAppUrl()
        {
			return DDGlobalData.APPSTORE_URL;
        }


		/// <summary>
		/// Returns true only when the share instance already exists. Otherwise it instantiates the
		/// DDShare prefab under the persistent name "__DDShare__" if no object has that name yet,
		/// and returns false, so callers must try again on a later frame.
		/// </summary>
		static bool HasVSSHARE()
		{
			if (null != VSSHARE.shareInstance ()) {
				return true;
			}
			if(!GameObject.Find("__DDShare__"))
			{
				GameObject sharePrefab = DDResourcesDD.Load("DDShare") as GameObject ;
				GameObject go = GameObject.Instantiate (sharePrefab);
				go.name = "__DDShare__";
				GameObject.DontDestroyOnLoad (go); // Create a permanentely existing object that will handle the whole sharing process
			}
			return false;
		}


		static void DoTakeScreenShot(Action onTaken)
		{
			DDDelay.DelayCallEveryFrame("DoTakeScreenShot", delegate()
				{
					if (HasVSSHARE ())
					{
                        VSSHARE.OnScreenshotTakenHandler myOnTaken = null;
                        myOnTaken = delegate (Texture2D tex) {
                            // The handler unsubscribes itself before calling onTaken, so one
                            // request triggers the callback once; the texture argument is not
                            // used.
                            VSSHARE.OnScreenshotTaken -= myOnTaken;

                            onTaken();
                        };
                        VSSHARE.OnScreenshotTaken += myOnTaken;
                        VSSHARE.DOTakeScreenShot();
                        // Cancels the per-frame call registered under the same key once the
                        // screenshot has been requested.
                        DDDelay.DelayKill("DoTakeScreenShot");
                    }
                });
		}

		private static void  _DoShare(ShareType type, string text = null)
        {
			if (IsHasScreenShot())
			{
				if (text == null)
				{
					text = string.Empty;
				}
				if (text.Length > 0)
				{
					text += " ";
				}

				text += "I'm playing " + GetAppName() +", Get it here, " ;
				text += "iOS: " + GetIOSAppUrl() + "; ";
				text += "Android: " + GetAndroidAppUrl();

				VSSHARE.DOShareScreenshot (text, type);

				DDInterface.sInstance.log.LogEvent ("share btn");

			}
        }


		public static void DoShareNative(string text = null)
        {
			DDAd.sInstance.SkipNextBGSelfAd ();

            DoTakeScreenShot(delegate () {
                _DoShare(ShareType.Native, text);
            });
		}


		static bool IsHasScreenShot()
		{
			if (!HasVSSHARE())
			{
				return false;
			}
			return VSSHARE.shareInstance().spriteGO != null;
		}

	}
}
