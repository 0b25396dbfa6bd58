/*
 * Base component for all position components: a subclass supplies a target position in units of
 * pixels divided by 100, and the base writes it to the transform in Start and again on every
 * Update. The z value is always taken from the transform's current position. mUseX and mUseY limit
 * which axes are written. Because subclasses read each other's computed positions, changing one
 * component can move others.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	// 所有和位置相关组件的集合，容易产生相互依赖导致BUG。
	public abstract class DDPositionInterface : MonoBehaviour
	{
		public abstract Vector3 GetComputePositionDivice100();

        public Vector3 GetComputePosition没除100()
        {
            return GetComputePositionDivice100() * 100;
        }

		private bool mIsRectTransform;
        [Header("是否使用localPosition属性(可以通过操作父对象整体缩放移动，但当父不在中心0,0时，多层会乱）")]
        public bool mIsUseLocalPosition = true;
		public bool mUseX = true;
		public bool mUseY = true;

		void Start()
		{
			// MyUpdate reads this cached flag to decide whether to scale by 100, and the flag is
			// not refreshed after Start.
			mIsRectTransform = transform is RectTransform;
			MyUpdate();
		}

		private Vector3 mComputeBackup = Vector3.zero;

		void MyUpdate()
		{
			mComputeBackup = GetComputePositionDivice100();
			if (mIsUseLocalPosition)
			{
				if (mIsRectTransform)
				{
					mComputeBackup.z = transform.localPosition.z / 100;
				}
				else
				{
					mComputeBackup.z = transform.localPosition.z;
				}
			}
			else
			{
				mComputeBackup.z = transform.position.z;
			}
			// A NaN or infinite z read from the transform is replaced by 0 before it is written
			// back.
			if (float.IsNaN(mComputeBackup.z) || float.IsInfinity(mComputeBackup.z))
			{
				mComputeBackup.z = 0;
			}
			
			if (mIsUseLocalPosition)
			{
				if (mIsRectTransform)
				{
					// RectTransform local positions are written at 100 times the computed value;
					// if both mUseX and mUseY are false, nothing is written.
					if (mUseX && mUseY)
					{
						transform.localPosition = mComputeBackup * 100;
					}else if (mUseX)
					{
						transform.ddexSetLocalX(mComputeBackup.x * 100);
					}
					else if (mUseY)
					{
						transform.ddexSetLocalY(mComputeBackup.y * 100);
					}
				}
				else
				{
					if (mUseX && mUseY)
					{
						transform.localPosition = mComputeBackup;
					}
					else if (mUseX)
					{
						transform.ddexSetLocalX(mComputeBackup.x);
					}
					else if (mUseY)
					{
						transform.ddexSetLocalY(mComputeBackup.y);
					}
				}
			}
			else
			{
				if (mUseX && mUseY)
				{
					transform.position = mComputeBackup;
				}
				else if (mUseX)
				{
					transform.ddexSetX(mComputeBackup.x);
				}
				else if (mUseY)
				{
					transform.ddexSetY(mComputeBackup.y);
				}
			}
		}

		void Update()
		{
			MyUpdate();
		}
	}
}
