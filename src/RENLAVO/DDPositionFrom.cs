/*
 * Places an object relative to a reference object by matching where their sprites sit inside their
 * textures: the texture offset between the two sprites is added to the reference object's
 * position. GetComputePositionDivice100 resolves the GameObjects to sprites through the overloads
 * below. It may move the starting point to a second anchor and finally adds a fixed pixel offset.
 * All results are in units of pixels divided by 100, the same scale DDPositionInterface writes to
 * the transform.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	[ExecuteInEditMode]
	// 相对于某个对象的错位，取决于孪生对象
	public class DDPositionFrom : DDPositionInterface
	{
		/// <summary>
		///  相对于的对象
		/// </summary>
		[Header("参考的原始游戏对象")]
		public GameObject fromGameObject;
        /// <summary>
		///  参考自身的偏移量的对象，null使用自身对象参考
		/// </summary>
		[Header("偏移对象，如果null使用本对象的图片")]
        public GameObject offsetGameObject;

		[Header("偏移值出发点，如果null使用fromGameObject代替")]
		public GameObject newAnchorGameObject;

		[Header("偏移量")]
        public float offsetX;
        public float offsetY;

		/// <summary>
		/// Returns zero while no reference object is set, so an unassigned reference moves this
		/// object to the origin.
		/// </summary>
		public override Vector3 GetComputePositionDivice100()
        {
            if (!fromGameObject)
            {
				return Vector3.zero;
            }
			var result = Vector3.zero;
			// With a second anchor, the starting point shifts by the difference between the two
			// objects' own computed positions, so both must carry a DDPositionInterface subclass.
			// Those positions are recomputed on every call, which means a chain of these
			// components is recomputed every frame.
			if (newAnchorGameObject)
			{
				//计算原始游戏对象的中心点偏移量
				DDPositionInterface ddPos_newAnchor = newAnchorGameObject.GetComponent<DDPositionInterface>();
				if (!ddPos_newAnchor)
				{
					Debug.LogError("GameObject必须具有DDPositionInterface子类组件", newAnchorGameObject);
					return Vector3.zero;
				}
				DDPositionInterface ddPos_from = fromGameObject.GetComponent<DDPositionInterface>();
				if (!ddPos_from)
				{
					Debug.LogError("GameObject必须具有DDPositionInterface子类组件", fromGameObject);
					return Vector3.zero;
				}
				result = ddPos_newAnchor.GetComputePositionDivice100() - ddPos_from.GetComputePositionDivice100();
			}
			// The texture offset uses this object's sprite unless offsetGameObject is set.
			Vector3 p = GetPositionReleateDivice100(fromGameObject, offsetGameObject? offsetGameObject : gameObject);
            // offsetX and offsetY are in pixels, so an offsetX of 50 adds 0.5.
            return result + p + new Vector3(offsetX, offsetY, 0) / 100;
        }

        /// <summary>
        ///  获取随anchor移动offset的高度
        /// </summary>
        /// <param name="anchor"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static Vector3 GetPositionReleateDivice100(Vector3 anchor_position, UnityEngine.Sprite anchor, UnityEngine.Sprite offset)
        {
			// Each sprite's origin inside its texture is found, and their difference is how far
			// the offset sprite lies from the anchor sprite in texture space. For example, an
			// anchor at (1, 2) and an offset at (1.5, 2) place the result 0.5 to the right of
			// anchor_position.
			Vector3 ANCHOR_POS_ORIGIN_IN_TEXTURE = DDPosition.getSpritePositionInTextureDivice100(anchor);
            Vector3 OFFSET_POS_ORIGIN_IN_TEXTURE = DDPosition.getSpritePositionInTextureDivice100(offset);
            Vector3 OFFSET_POS_ORIGIN_RELATION_TO_ANCHOR_POS = OFFSET_POS_ORIGIN_IN_TEXTURE - ANCHOR_POS_ORIGIN_IN_TEXTURE;
            return anchor_position + OFFSET_POS_ORIGIN_RELATION_TO_ANCHOR_POS;
        }

        /// <summary>
        ///  获取随anchor移动offset的高度
        /// </summary>
        /// <param name="anchor"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static Vector3 GetPositionReleateDivice100(Vector3 anchor_position, UnityEngine.GameObject anchor, UnityEngine.GameObject offset)
        {
            Sprite s_anchor = DDPosition.getSprite(anchor);
            Sprite s_offset = DDPosition.getSprite(offset);
			return GetPositionReleateDivice100(anchor_position, s_anchor, s_offset);
        }

        /// <summary>
        ///  获取随anchor移动offset的高度（会考虑到是否本地坐标的影响）
        /// </summary>
        /// <param name="anchor"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static Vector3 GetPositionReleateDivice100(GameObject anchor, GameObject offset) {
			if (!anchor)
			{
				return Vector3.zero;
			}
			Sprite s_anchor = DDPosition.getSprite(anchor);
			Sprite s_offset = DDPosition.getSprite(offset);
			
			DDPositionInterface ddPos_anchor = anchor.GetComponent<DDPositionInterface>();
			DDPositionInterface ddPos_offset = offset.GetComponent<DDPositionInterface>();
			Vector3 anchor_position;
			// Local coordinates are used only when both objects have a position component and both
			// have mIsUseLocalPosition set; otherwise the anchor's world position is used.
			if (ddPos_anchor && ddPos_offset && ddPos_anchor.mIsUseLocalPosition && ddPos_offset.mIsUseLocalPosition)
			{
				anchor_position = anchor.transform.localPosition;
				if (ddPos_anchor.transform is RectTransform)
				{
					// DDPositionInterface writes a RectTransform's local position at 100 times the
					// computed scale, so it is divided by 100 here; a plain Transform's local
					// position is used as it is.
					anchor_position /= 100;
				}
			}
			else
			{
				anchor_position = anchor.transform.position;
			}
			return GetPositionReleateDivice100(anchor_position, s_anchor, s_offset);
		}
	}
}
