/*
	前后台事件监听
*/
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	public class DDForegroundEvent : MonoBehaviour
	{
		/// <summary>
		/// Only one callback is kept; each call to SetFGEventCallback replaces it.
		/// </summary>
		static System.Action sEventCallback = null;
		static bool sIsFirstCall = true;
		static DDApplicationPause sListenedPause = null;
		public static void SetFGEventCallback(System.Action aAction)
		{
			sEventCallback = aAction;
			// Subscribes once per DDApplicationPause instance, so repeated calls only swap the
			// callback.
			if (sListenedPause == DDApplicationPause.sInstance) {
				return;
			}
			sListenedPause = DDApplicationPause.sInstance;
			DDApplicationPause.sInstance.AddApplicationPauseCallback ((bool aIsPause) => {
				if (!aIsPause) {
					// Swallows the first resume after subscribing, and one resume after each
					// SkipNextBGEvent. sIsFirstCall is never set back to true, so subscribing to a
					// new instance later does not skip again.
					if (sIsFirstCall || sSkipNextBG) { // 进来后不调用
						sSkipNextBG = false;
						sIsFirstCall = false;
						return;
					}
					// 从后台返回前台
					if (sEventCallback != null) {
						sEventCallback ();
					}
				}
			});
		}

		static bool sSkipNextBG = false;
		/// <summary>
		/// 用来跳过可能非正常的后台事件
		/// 例如 我们的小程序Plugin里有主动 pause 游戏的 applicaionPause(true) 后会调用后台事件, 调用这个方法
		/// </summary>
		internal static void SkipNextBGEvent(){
			sSkipNextBG = true;
		}


		internal static bool HasFGEventCallback(){
			return !(sEventCallback == null);
		}

	}
}
