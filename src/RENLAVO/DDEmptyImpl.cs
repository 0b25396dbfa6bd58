/*
 * Binds the logging and message-box backends into DDImpl. DDInterface.sInstance never creates it,
 * and its constructor only logs.
 */
using UnityEngine;

namespace RENLAVO
{
	/// <summary>
	/// 编辑器下用的Stub类，没有真正的SDK依赖
	/// </summary>
	class DDEmptyImpl : DDImpl<DDEmptyIAP, DDEmptyAD, DDEmptyLog, DDEmptyRATE, DDEmptyMoreApps>
	{
        public DDEmptyImpl()
        {
            DDLog.Log("DDEmptyImpl()");
        }
    }
}
