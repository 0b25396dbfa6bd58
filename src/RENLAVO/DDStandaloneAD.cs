/*
 * Editor ad simulator that shows prefab canvases in place of real ads. A banner loads a top or
 * bottom canvas that destroys itself when its button is clicked. A rewarded ad randomly picks a
 * self-made or a video canvas, pauses time while it shows, then restores time and calls back when
 * the bonus button is clicked. Page ads show their own canvas, but every rewarded-ad result sets a
 * flag that makes the next page ad skip. Canvases are found again by their GameObject names, so
 * those names link showing, checking and destroying.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	public class DDStandaloneAD : IDDAD, IDDAdBanner, IDDAdReward, IDDAdPage
	{

		#region interface
		public void BannerAdShow(bool aBottom = true)
		{
			DDLog.LogMethod();

			// Destroying first keeps at most one banner, even when switching between top and
			// bottom.
			BannerAdDestroy();

			string res = null;
			if (aBottom)
			{
				res = "StandAloneBannerBottomCanvas";
			}
			else
			{
				res = "StandAloneBannerTopCanvas";
			}

			GameObject banner = DDResourcesDD.Load(res) as GameObject;
			GameObject go = GameObject.Instantiate(banner);
			// The rename drops Unity's "(Clone)" suffix, so BannerAdDestroy can find the banner by
			// name.
			go.name = res;
			// The banner survives scene loads, so only BannerAdDestroy or the banner's own button
			// removes it.
			GameObject.DontDestroyOnLoad(go);
			
			Button button = go.transform.Find("Button").GetComponent<Button>();
			button.onClick.AddListener(() =>
			{
				BannerAdDestroy();
			});

		}

		public void BannerAdDestroy()
		{
			DDLog.LogMethod();

			if (GameObject.Find("StandAloneBannerTopCanvas"))
			{
				GameObject.Destroy(GameObject.Find("StandAloneBannerTopCanvas"));
			}

			if (GameObject.Find("StandAloneBannerBottomCanvas"))
			{
				GameObject.Destroy(GameObject.Find("StandAloneBannerBottomCanvas"));
			}
		}


		///////////////////////////////////////////RewardAd/////////////////////////////////
		enum RewardAdType
		{
			None,
			Self,
			Video,
		}

		/// <summary>
		/// Remembers which kind was picked, so RewardAdShow shows the same kind that
		/// RewardAdIsReady checked.
		/// </summary>
		RewardAdType _mRewardAdType = RewardAdType.None;

		public bool RewardAdIsReady()
		{
			DDLog.LogMethod();
			if (_mRewardAdType == RewardAdType.None)
			{
				// The bounds passed are None+1 (1) and Video+1 (3), so by enum value the pick is
				// Self or Video, never None.
				_mRewardAdType = (RewardAdType)DDRandom.RangeInt(this, (int)RewardAdType.None + 1, (int)RewardAdType.Video + 1);
			}
			if (_mRewardAdType == RewardAdType.Self)
			{
				if (_mySelfIsAdReady())
				{
					return true;
				}
			}
			else if (_mRewardAdType == RewardAdType.Video)
			{
				if (_myVideoIsAdReady())
				{
					return true;
				}
			}

			// A kind that is not ready is forgotten, so the next check may pick the other kind.
			_mRewardAdType = RewardAdType.None;
			return false;
		}


		private float _mLastClickShowAd = 0;
		public void RewardAdShow(Action<bool> aBonusAction = null)
		{
			DDLog.LogMethod();
			Action<bool> callBonusAction = (aIsSuccess) =>
			{
				// The flag is set on every outcome, including failures and rejected double taps,
				// so the next page ad is skipped after any reward attempt.
				_mSkipNextPageAdShow = true;
				if (aBonusAction != null)
					aBonusAction(aIsSuccess);
			};
			float realtimeSinceStartup = Time.realtimeSinceStartup;
			// A call within one real-time second of the last accepted call fails at once. For
			// example, a tap at 10.4 s after one accepted at 10.0 s is rejected. The timestamp
			// changes only on an accepted call.
			if (realtimeSinceStartup - _mLastClickShowAd > 1)
			{
				_mLastClickShowAd = realtimeSinceStartup;
			}
			else
			{
				callBonusAction(false);
				return;
			}

			if (!RewardAdIsReady())
			{
				DDLog.Log("广告还没有准备好");
				DDMsg.msgBox("No Ad Fill");
				callBonusAction(false);
				return;
			}
			DDLog.Log(_mRewardAdType);

			// Time is paused while the ad is up, and the close callback restores it.
			float lastTimeScale = Time.timeScale;
			Time.timeScale = 0;

			if (_mRewardAdType == RewardAdType.Self)
			{
				_mySelfShowAd((aSuccess) =>
				{
					// The self ad restores only a nonzero earlier scale, while the video ad
					// restores it unconditionally. With an earlier scale of 0, both leave time at
					// 0.
					if (lastTimeScale != 0)
					{
						Time.timeScale = lastTimeScale;
					}
					_mRewardAdType = RewardAdType.None;

					// Exceptions from the game's callback are logged, so they do not escape the
					// button handler.
					try
					{
						callBonusAction(aSuccess);
					}
					catch (Exception e)
					{
						Debug.LogException(e);
					}
				});
			}
			else if (_mRewardAdType == RewardAdType.Video)
			{
				_myVideoShowAd((aSuccess) =>
				{
					Time.timeScale = lastTimeScale;

					_mRewardAdType = RewardAdType.None;

					try
					{
						callBonusAction(aSuccess);
					}
					catch (Exception e)
					{
						Debug.LogException(e);
					}
				});
			}
		}



		///////////////////////////////////////////自定义的SelfRewardAd/////////////////////////////////
		bool mSelfIsReady = false;

		bool _mySelfIsAdReady()
		{
			// While not ready, each check becomes ready when Range(0, 100) (0 to 99) is below 66,
			// so 66 in 100. Once ready, it stays ready until an ad is shown.
			if (!mSelfIsReady && UnityEngine.Random.Range(0, 100) < 66)
			{
				mSelfIsReady = true;
			}

			return mSelfIsReady;
		}

		bool _mySelfIsAdShowing()
		{
			// The found object converts to bool: true while a canvas with this name exists.
			return GameObject.Find("StandAloneSelfAdCanvas");
		}

		// 显示自己制作的广告界面
		void _mySelfShowAd(Action<bool> aBonusAction = null)
		{
			if (_mySelfIsAdShowing())
			{
				if (aBonusAction != null)
					aBonusAction(false);
				return;
			}
			if (!_mySelfIsAdReady())
			{
				if (aBonusAction != null)
					aBonusAction(false);
				return;
			}
			// Readiness is used up by each showing, so the next ad must roll ready again.
			mSelfIsReady = false;

			GameObject selfAdPrefabs = DDResourcesDD.Load("StandAloneSelfAdCanvas") as GameObject;
			GameObject go = GameObject.Instantiate(selfAdPrefabs);
			go.name = "StandAloneSelfAdCanvas";
			GameObject.DontDestroyOnLoad(go);

			// The bonus button under Panel is the only way to close this canvas. Clicking it
			// reports success and then destroys the canvas.
			Button buttonClose = DDTransform.ddexFindDescendant(go.transform, "/Panel/ButtonBonus").GetComponent<Button>();
			buttonClose.onClick.AddListener(() =>
			{
				if (aBonusAction != null)
					aBonusAction(true);
				GameObject.Destroy(go);
			});

		}

		///////////////////////////////////////////PageAd/////////////////////////////////
		private enum PageAdType
		{
			None,
			Page,
		}

		bool _mPageIsReady = false;

		/// <summary>
		/// Set by every rewarded-ad result and used up by the next page-ad show call.
		/// </summary>
		bool _mSkipNextPageAdShow = false;

		bool _myPageIsAdReady()
		{
			if (!_mPageIsReady && UnityEngine.Random.Range(0, 100) < 66)
			{
				_mPageIsReady = true;
			}
			return _mPageIsReady;
		}

		bool _myPageIsAdShowing()
		{
			return GameObject.Find("StandAlonePageAdCanvas");
		}


		public bool PageAdIsReady()
		{
			DDLog.LogMethod();

			return _myPageIsAdReady();

		}

		/// <summary>
		/// 不到万不得已，不要调用这个方法
		/// </summary>
		public void __不要直接调用PageAdShowNow立刻无条件显示(Action<bool> aBonusAction = null)
		{
			DDLog.LogMethod();
			// A skipped show reports false and clears the flag, so only one page ad is skipped per
			// reward.
			if (_mSkipNextPageAdShow)
			{
				_mSkipNextPageAdShow = false;
				if (aBonusAction != null)
					aBonusAction(false);
				return;
			}

			if (_myPageIsAdShowing())
			{
				if (aBonusAction != null)
					aBonusAction(false);
				return;
			}
			if (!_myPageIsAdReady())
			{
				if (aBonusAction != null)
					aBonusAction(false);
				return;
			}
			_mPageIsReady = false;

			GameObject prefabs = DDResourcesDD.Load("StandAlonePageAdCanvas") as GameObject;
			GameObject go = GameObject.Instantiate(prefabs);
			go.name = "StandAlonePageAdCanvas";
			GameObject.DontDestroyOnLoad(go);

			// Time is paused while the page ad shows and restored on close, unless it was already
			// 0.
			float lastTimeScale = Time.timeScale;
			Time.timeScale = 0;
			Button buttonClose = DDTransform.ddexFindDescendant(go.transform, "/Panel/ButtonBonus").GetComponent<Button>();
			buttonClose.onClick.AddListener(() =>
			{
				if (lastTimeScale != 0)
				{
					Time.timeScale = lastTimeScale;
				}
				try
				{
					// The page ad reports true or false with even odds, because Range(0, 100) is
					// compared against 50.
					if (aBonusAction != null)
						aBonusAction(UnityEngine.Random.Range(0, 100) < 50);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}

				GameObject.Destroy(go);
			});

		}



		///////////////////////////////////////////VideoAd/////////////////////////////////
		bool mVideoIsReady = false;

		bool _myVideoIsAdReady()
		{
			if (!mVideoIsReady && UnityEngine.Random.Range(0, 100) < 66)
			{
				mVideoIsReady = true;
			}

			return mVideoIsReady;
		}

		bool _myVideoIsAdShowing()
		{
			return GameObject.Find("StandAloneVideoAdCanvas");
		}

		// 显示模拟的视频广告界面
		void _myVideoShowAd(Action<bool> aBonusAction = null)
		{
			// Same guards as the self ad: an ad already showing or not ready reports false without
			// showing.
			if (_myVideoIsAdShowing())
			{
				if (aBonusAction != null)
					aBonusAction(false);

				return;
			}
			if (!_myVideoIsAdReady())
			{
				if (aBonusAction != null)
					aBonusAction(false);
				return;
			}
			mVideoIsReady = false;

			GameObject videoAdPrefabs = DDResourcesDD.Load("StandAloneVideoAdCanvas") as GameObject;
			GameObject go = GameObject.Instantiate(videoAdPrefabs);
			go.name = "StandAloneVideoAdCanvas";
			GameObject.DontDestroyOnLoad(go);

			Button buttonFinish = DDTransform.ddexFindDescendant(go.transform, "/Panel/ButtonBonus").GetComponent<Button>();
            // Clicking the finish button reports success and destroys the video canvas.
            buttonFinish.onClick.AddListener(() =>
			{
				if (aBonusAction != null)
					aBonusAction(true);
				GameObject.Destroy(go);
			});
		}

		#endregion
	}
}
