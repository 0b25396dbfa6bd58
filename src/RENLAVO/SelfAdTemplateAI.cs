/*
 * Full-screen self-promotion overlay, one at a time. Show records the promoted ID, checks whether
 * that app is installed (package on Android, schema on iOS), stores the target URL and callback,
 * and loads a saved JPG. When the load succeeds it builds sSpriteBG and instantiates a prefab that
 * persists across scenes. Start on that instance takes the sprite. Update counts down to reveal
 * the close button, alternates two sprites, and closes after a download click. OnClose reports
 * through the callback whether download was clicked, and Close destroys the instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace RENLAVO
{
	public class SelfAdTemplateAI:MonoBehaviour
	{
		/// <summary>
		/// GetSprite uses indices 0 and 1 when the promoted app is not installed, and 2 and 3 when
		/// it is.
		/// </summary>
		public Sprite[] mSprites;

		public Image mBgImage;

		public Button mXButton;
		public Image mXBlack;
		public Image mXWhite;
		/// <summary>
		/// Cleared once the close button has fully faded in, which ends the countdown work in
		/// Update.
		/// </summary>
		bool mNeedCheckRealtimeSinceStartup = true;
	


		/// <summary>
		/// Static state written by Show and read by the one live overlay instance.
		/// </summary>
		static System.Action<bool> sBonusAction = null; 
		static string sNumID = null;
		static bool sNumIDDownloaded = false;
		static string sTargetUrl = null;

		static GameObject sGameObjectInstance;

		/// <summary>
		/// True from Show until the JPG load callback runs, so a second Show is ignored meanwhile.
		/// </summary>
		static bool sLoadingJpg = false;
		static Sprite sSpriteBG;
		public static bool sIsForPage = true;
	
		/// <summary>
		/// 0 means no click, 1 means clicked and waiting for Update, and 2 means closing has been
		/// triggered.
		/// </summary>
		int mDownloadClick = 0; 	
		float mDownloadClickTime;
		float mLastTimeDelta;

		/// <summary>
		/// Start of the close-button countdown; OnDownload moves it back.
		/// </summary>
		float mRealtimeSinceStartup;
		private float GetNowTime()
		{
			return Time.realtimeSinceStartup;
		}
		public void Start()
		{
			mRealtimeSinceStartup = GetNowTime();
			mXButton.gameObject.SetActive(false);

			if(mBgImage && sSpriteBG)
			{
				mBgImage.sprite = sSpriteBG;
			}
			// Cleared so a later overlay cannot reuse this sprite.
			sSpriteBG = null;

			GetComponent<Image>().sprite = GetSprite (0);
		}

		public void OnClose()
		{
			DDLog.Log("OnClose()");
				// The callback runs once, then is nulled. Its exceptions are logged so Close still
				// runs.
				if(sBonusAction != null)
				{
					try
					{
						// True only if OnDownload ran while a callback was present.
						sBonusAction(mDownloadClick != 0);
					}
					catch(Exception ex)
					{
						Debug.LogException(ex);
					}
					sBonusAction = null;
				}
			Close();

		}
		public void OnDownload()
		{
			DDLog.Log("OnDownload()");
			if(sBonusAction != null)
			{
				try
                {
					mDownloadClick = 1;
					mDownloadClickTime = GetNowTime();
				}
				catch(Exception ex)
				{
				}
			}

			// Shifts the countdown start back by 4 s, which is past 3.5 + 0.5, so the next Update
			// shows the button at full opacity. For example, now=10 gives start=6, and 10 > 6+4.0.
			mRealtimeSinceStartup = GetNowTime() - 4; 

			// If the app is installed, it is launched; otherwise sTargetUrl is opened.
			if(sNumIDDownloaded)
			{
				DDAnalytics.LogEvent("Open " + sNumID + " APP");
				if(Application.platform == RuntimePlatform.Android)
                {
                    var packageName = "com.welvetia.g" + sNumID;
                    var success = DDPlatformUtil.StartPackage(packageName, "com.unity3d.player.UnityPlayerActivity");
					DDLog.Log("StartPackage成功?", success);
				}
				else if(Application.platform == RuntimePlatform.IPhonePlayer)
				{	
					var schema = "welvetia" + sNumID;
					var success = DDPlatformUtil.OpenSchema(schema);
					DDLog.Log("OpenSchema成功?", success);
				}
			}
			else
			{
				DDAnalytics.LogEvent("Open " + sNumID + " URL");
				Application.OpenURL(sTargetUrl);
			}
			DDAd.sInstance.SkipNextBGSelfAd();
		}

		//=============================================
		public static void Close()
		{
			DDLog.Log("Close()=");
			if(sGameObjectInstance)
			{
				UnityEngine.GameObject.Destroy(sGameObjectInstance);
				sGameObjectInstance = null;
			}
		}

		public static void Show(string numid, string aJpgFileInSaveDir, string aTargetUrl, Action<bool> aBonusAction)
		{
			if(sGameObjectInstance!=null || sLoadingJpg)
			{
				return;
			}
			sLoadingJpg = true;

			sNumID = numid;
			sNumIDDownloaded = false;
			if(Application.platform == RuntimePlatform.Android)
			{
                var packageName = "com.welvetia.g" + sNumID;
				if(DDPlatformUtil.HasPackage(packageName))
				{
					sNumIDDownloaded = true;
				}
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				var schema = "welvetia" + sNumID;
				if(DDPlatformUtil.HasSchema(schema))
				{
					sNumIDDownloaded = true;
				}
			}

			sTargetUrl = aTargetUrl;
			sBonusAction = aBonusAction;

			var fulleJpgPath = "file://" + DDFile.getWritablePath(aJpgFileInSaveDir);
			DDWWW.StartWWW(fulleJpgPath, (WWW www, object aUserObject)=>
			{
				sLoadingJpg = false;
				// On a load error the callback gets false, the stored state is cleared, and no
				// overlay is created.
				if(!string.IsNullOrEmpty(www.error))
				{
					aBonusAction(false);
					sTargetUrl = null;
					sBonusAction = null;
					return ;
				}

				var tex =  www.texture;
				if(!tex)
				{
					DDLog.Log("图片错误", fulleJpgPath);
					aBonusAction(false);
					return;
				}

				// The sprite covers the whole texture and is handed to Start of the instance
				// created below.
				sSpriteBG = Sprite.Create(tex, 
					new Rect(0,0,tex.width, tex.height), 
					new Vector2(tex.width * 0.5f, tex.height * 0.5f));

				GameObject prefab = DDResourcesDD.Load("SelfAdTemplate") as GameObject;
				GameObject go = GameObject.Instantiate(prefab);
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
				// It survives scene loads until Close destroys it.
				GameObject.DontDestroyOnLoad(go);
				sGameObjectInstance = go;

			});
		}

		public void OnDestroy()
		{
			sIsForPage = true;
		}
	
		//=============================================
        void Update()
		{
			// Before the delay, mXWhite fill grows from 0 to 1. During the next 0.5 s the button
			// alpha is fadeTime*2, so at 3.75 s alpha is 0.5. After that the indicators hide and
			// checking stops.
			float SHOW_X_SECONDS = sIsForPage?3.5f:3.5f;
			if(mNeedCheckRealtimeSinceStartup)
			{
				if(GetNowTime() > mRealtimeSinceStartup + SHOW_X_SECONDS)
				{
					if(!mXButton.gameObject.activeSelf)
					{
						mXButton.gameObject.SetActive(true);
					}
					if(GetNowTime() > mRealtimeSinceStartup + SHOW_X_SECONDS + 0.5f)	
					{
						mXWhite.gameObject.SetActive(false);
						mXBlack.gameObject.SetActive(false);
						mNeedCheckRealtimeSinceStartup = false;
                        mXButton.image.color = Color.white;
					}
					else
					{
						float fadeTime = GetNowTime() - mRealtimeSinceStartup - SHOW_X_SECONDS;
                        mXButton.image.color = new Color(1,1,1,fadeTime*2);
					}
				}
				else
				{
					mXWhite.fillAmount = (GetNowTime() - mRealtimeSinceStartup)/SHOW_X_SECONDS;	
				}
			}

			// The first Update starts the half-second sprite-flip timer.
			if(mLastTimeDelta == 0)
			{
				mLastTimeDelta = GetNowTime();	

			}
			if(GetNowTime() >= mLastTimeDelta + 0.5f)
			{
				mLastTimeDelta = GetNowTime();
				var currentSprite = this.GetComponent<Image>().sprite;
				// Every 0.5 s of real time the image toggles between the two sprites for the
				// current install state.
				if(currentSprite == GetSprite(0))
				{
					GetComponent<Image>().sprite = GetSprite(1);
				}
				else
				{
					GetComponent<Image>().sprite = GetSprite(0);
				}
			}

			if(mDownloadClick != 0)
			{
				// Closes once real time has passed the click time; setting the state to 2 prevents
				// a repeat.
				if(mDownloadClick == 1 
					&& mDownloadClickTime < GetNowTime() )
				{
					mDownloadClick = 2;
					OnClose();
				}
				return;
			}
		}


		private Sprite GetSprite(int index_0_1)
		{
			if(sNumIDDownloaded)
			{
				if(index_0_1 == 0)
				{
		 			return mSprites[2];
				}
				else
				{
					return mSprites[3];
				}
			}
			else
			{
				if(index_0_1 == 0)
				{
					return mSprites[0];
				}
				else
				{
					return mSprites[1];
				}
			}
		}
	}
}
