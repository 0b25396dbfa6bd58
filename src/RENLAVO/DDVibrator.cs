/*
 * Vibrates through a static vibrate(ms) method of an Android Java plugin class, whose handle is
 * cached after first creation. Any exception sets a static flag and shows a message box; that call
 * and all later calls fall back to Handheld.Vibrate, which ignores the requested duration.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
    public class DDVibrator
    {
        public DDVibrator() { }

        static bool sNeedFailedVibrate;

        #region aar android vibrate plugin
        static AndroidJavaClass clz = null;
        public static  void Vibrate毫秒(int ms = 50)
        {
            if (sNeedFailedVibrate) { Handheld.Vibrate(); return; }
            try
            {
                if (clz == null) { clz = new AndroidJavaClass("com.dd.vibrator.DDVibrator"); }
                clz.CallStatic("vibrate", ms);

            }
            catch (Exception ex)
            {
                sNeedFailedVibrate = true;
                Handheld.Vibrate();
                DDMsg.msgBox("震动失效，请检查 Assets\\DD\\Plugins\\Android\\DDVibrator.jar, ex=" + ex);
            }
        }
        #endregion
    }
}
