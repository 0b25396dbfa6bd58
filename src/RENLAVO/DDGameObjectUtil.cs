/*
 * Destroys every child of a GameObject or Transform with Object.Destroy. The destruction takes
 * effect at the end of the frame, so the children are still present right after the call.
 */
using UnityEngine;

namespace RENLAVO
{
	public static class DDGameObjectUtil
	{
		/// <summary>
		/// 销毁目标在下一帧
		/// </summary>
		public static void DestroyChildren(GameObject aGo)
		{
			DestroyChildren (aGo.transform);
		}

		/// <summary>
		/// 销毁目标在下一帧
		/// </summary>
		public static void DestroyChildren(Transform aTransform)
		{
			int max = aTransform.childCount - 1;
			// Counts down from the last index. The children stay attached until the frame ends, so
			// childCount does not change during the loop.
			for (int childIndex = max; childIndex >= 0; --childIndex) {
				UnityEngine.Object.Destroy (aTransform.GetChild (childIndex).gameObject);
			}
		}



		public static void ddexDestroyChildren(this GameObject aGo)
		{
			DestroyChildren (aGo);
		}

		/// <summary>
		/// Has no this parameter, so it is called as a plain static method, not as an extension on
		/// Transform.
		/// </summary>
		public static void ddexDestroyChildren(Transform aTr)
		{
			DestroyChildren (aTr);
		}
	}
}
