/*
 * Review评论评星 passes rating to the rate service on DDInterface. myReviewByEmailOrStore asks,
 * through a chain of confirm boxes, whether the player enjoys the app. Yes leads to an offer to
 * rate the app, which opens its store page; no leads to an offer to send feedback by email. Only
 * an accepted offer calls SkipNextBGSelfAd before leaving the app and logs an event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	public class DDReview
	{

		static Action<bool> mm;
		static Action<bool> mn;
		static Action<bool> mo;

		public static void Review评论评星()
		{
			DDInterface.sInstance.rate.Rate();
		}



		static internal void myReviewByEmailOrStore()
		{
			System.Action<bool> onEnjoyingAnswer = (bool yes1) =>
			{
				if (yes1)
				{
					// rate
					System.Action<bool> onRateAnswer = (bool yes2) =>
					{
						if (yes2)
						{
							string url = DDShare.GetAppUrl();
							DDAd.sInstance.SkipNextBGSelfAd();
							DDInterface.sInstance.log.LogEvent("Review btn");
							Application.OpenURL(url);
						}
					};
					string text = "How about a rating on the Google Play Store, then?";
					DDMsg.confirmBox(text, string.Empty, onRateAnswer, "OK, sure", "No, thanks");

				}
				else
				{
					// feedback
					System.Action<bool> onFeedbackAnswer = (bool yes3) =>
					{
						if (yes3)
						{
							DDAd.sInstance.SkipNextBGSelfAd();
							string subject = "I have criticism on " + _DDUploadInfo.GetAppName() + "!\n";
							DDEmail.SendEmailText("market@studio.example", subject);
							DDInterface.sInstance.log.LogEvent("Open Review");
						}
					 };
					string text = "Would you mind giving us some feedback?";
					DDMsg.confirmBox(text, string.Empty, onFeedbackAnswer, "OK, sure", "No, thanks");
				}
			};
			string text0 = "Enjoying " + _DDUploadInfo.GetAppName() + "?";
			// This first box starts the chain, and its answer is passed to onEnjoyingAnswer,
			// which picks the rating box or the feedback box.
			DDMsg.confirmBox(text0, string.Empty, onEnjoyingAnswer, "Yes!", "Not really");
		}

	}
}
