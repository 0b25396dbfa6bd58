/*
 * Opens a Facebook page through Application.OpenURL. It picks a generic page when
 * DDGlobalData.PUBLISHER_TYPE is DD0 and the studio's own page otherwise.
 */
using UnityEngine;

namespace RENLAVO
{
	/// <summary>
	/// Facebook 相关
	/// </summary>
	public class DDFacebook
	{
		private DDFacebook(){}

		/// <summary>
		/// 打开FB得页面
		/// </summary>
		public static void OpenFacebookPage(){
			if (DDGlobalData.PUBLISHER_TYPE == DDGlobalData.enumPUBLISHER_TYPE.DD0) {
				Application.OpenURL ("https://www.facebook.com");
			} else {
				// 我们自己的FB页面
				Application.OpenURL ("https://www.facebook.com/samplestudiopage");
			}
		}
	}

}
