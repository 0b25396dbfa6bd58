/*
 * Binds the Android backends into DDImpl. This is the type DDInterface.sInstance creates, and its
 * constructor only logs.
 */
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// 在真机上使用的我们自己写的处理不同渠道，不同来源游戏，不同广告提供者的实现
    /// </summary>
    class DDAndroidImpl : DDImpl<DDAndroidIAP, DDAndroidAD, DDAndroidEvent, DDAndroidRATE, DDAndroidMoreapps>
    {
        public DDAndroidImpl()
        {
            DDLog.Log("DDAndroidImpl()");
        }
    }
}
