/*
 * Static entry point that forwards Open to the moreapps member of DDInterface.sInstance; the
 * private constructor prevents instances.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	/// <summary>
	/// 直接在使用的地方调用
	/// </summary>
	public class DDMoreApps
	{
        DDMoreApps()
        {

        }

        public static void Open()
        {
            DDInterface.sInstance.moreapps.Open();
        }
    }
}
