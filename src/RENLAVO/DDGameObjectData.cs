/*
 * A MonoBehaviour that carries a string-keyed bag of arbitrary values on its GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
	// 附加在GameObject身上的数据
	public class DDGameObjectData : MonoBehaviour
	{
		public Dictionary<string, object> mDatas = new Dictionary<string, object>();
	}
}
