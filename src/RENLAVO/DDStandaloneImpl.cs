/*
 * Binds the editor simulators into DDImpl. DDInterface.sInstance never selects it, and its
 * constructor only logs.
 */
using UnityEngine;

namespace RENLAVO
{
	/// <summary>
	/// 在编辑器上使用的我们自己写的处理不同渠道，不同来源游戏，不同广告提供者的实现
	/// </summary>
	class DDStandaloneImpl : DDImpl<DDStandAloneIap, DDStandaloneAD, DDStandaloneLog, DDStandaloneRATE, DDStandaloneMoreApps>
	{
        public DDStandaloneImpl()
        {
            DDLog.Log("DDStandaloneImpl()");
        }
    }
}
