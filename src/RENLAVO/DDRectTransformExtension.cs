/*
 * Extension methods that size and place a RectTransform in its parent's local units, using its
 * rect, pivot and offsets. Sizes are changed through offsetMin and offsetMax, so they apply to
 * stretched anchors as well as fixed ones. The corner setters convert a corner point into the
 * pivot position that localPosition expects.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	public static class DDRectTransformExtension
	{
        /// <summary>
        /// With the anchors at the parent's corners and zero offsets, the rect exactly covers its
        /// parent.
        /// </summary>
        public static void ddexSetFillParent(this RectTransform trans)
        {
            trans.anchorMin = new Vector2(0f, 0f);
            trans.anchorMax = new Vector2(1f, 1f);
            trans.offsetMin = new Vector2(0, 0);
            trans.offsetMax = new Vector2(0, 0);
        }
		/// <summary>
		/// Putting the pivot and both anchors at one point, for example (0, 1), ties the rect to
		/// that corner of the parent.
		/// </summary>
		public static void ddexSetPivotAndAnchors(this RectTransform trans, Vector2 pivotAndAnchorMinMax)
        {
            trans.pivot = pivotAndAnchorMinMax;
            trans.anchorMin = pivotAndAnchorMinMax;
            trans.anchorMax = pivotAndAnchorMinMax;
        }

        /// <summary>
		///  设置其位置相对于其轴心点
		/// </summary>
		/// <param name="trans"></param>
		/// <param name="newPos"></param>
		public static void ddexSetPositionOfPivot设置位置(this RectTransform trans, Vector2 newPos)
        {
			// Only x and y change; z is kept.
			trans.localPosition = new Vector3(newPos.x, newPos.y, trans.localPosition.z);
        }

        public static Vector2 ddexGetSize(this RectTransform trans)
        {
            return trans.rect.size;
        }

        public static float ddexGetWidth(this RectTransform trans)
        {
            return trans.rect.width;
        }

        public static float ddexGetHeight(this RectTransform trans)
        {
            return trans.rect.height;
        }
		
        /// <summary>
        /// The size change is split by the pivot so the pivot stays where it is. For example,
        /// changing the width from 100 to 160 with pivot x 0.5 gives a delta of 60, which moves
        /// offsetMin.x left by 30 and offsetMax.x right by 30.
        /// </summary>
        public static void ddexSetSize(this RectTransform trans, Vector2 newSize)
        {
            var oldSize = trans.rect.size;
            var deltaSize = newSize - oldSize;
            trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
            trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
        }

        public static void ddexSetWidth(this RectTransform trans, float newSize)
        {
            trans.ddexSetSize(new Vector2(newSize, trans.rect.size.y));
        }

        public static void ddexSetHeight(this RectTransform trans, float newSize)
        {
			trans.ddexSetSize(new Vector2(trans.rect.size.x, newSize));
        }

        public static void ddexSetLeftBottomPosition(this RectTransform trans, Vector2 newPos)
        {
			// localPosition is where the pivot sits, so the pivot is placed pivot times size in
			// from the bottom-left corner. With pivot (0.5, 0.5), a 200 by 100 rect and newPos
			// (10, 20), localPosition becomes (110, 70). Sizes come from rect, so localScale is
			// not included.
			trans.localPosition = new Vector3(newPos.x + trans.pivot.x * trans.rect.width, newPos.y + trans.pivot.y * trans.rect.height, trans.localPosition.z);
        }
        public static void ddexSetLeftTopPosition(this RectTransform trans, Vector2 newPos)
        {
			// For top corners, y is shifted down by (1 - pivot.y) times height; right corners
			// likewise shift x left by (1 - pivot.x) times width.
			trans.localPosition = new Vector3(newPos.x + trans.pivot.x * trans.rect.width, newPos.y - (1f - trans.pivot.y )* trans.rect.height, trans.localPosition.z);
		}
        public static void ddexSetRightBottomPosition(this RectTransform trans, Vector2 newPos)
        {
            trans.localPosition = new Vector3(newPos.x - (1f - trans.pivot.x) * trans.rect.width, newPos.y + trans.pivot.y * trans.rect.height, trans.localPosition.z);
        }
        public static void ddexSetRightTopPosition(this RectTransform trans, Vector2 newPos)
        {
			trans.localPosition = new Vector3(newPos.x - (1f - trans.pivot.x) * trans.rect.width, newPos.y - (1f - trans.pivot.y) * trans.rect.height, trans.localPosition.z);
		}
    }
}
