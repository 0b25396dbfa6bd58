/*
 * Scales this object's sprite so it covers the whole screen on both axes, then recenters it;
 * ExecuteInEditMode makes this run in the editor as well.
 */
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// 强制铺满全屏
    /// </summary>
    [ExecuteInEditMode]
    public class DDBg : MonoBehaviour
    {
        void Start()
        {
            SetBgSpritePosition();
        }
        
        void SetBgSpritePosition()
        {
            // 兼容新旧分辨率
            var width = DDPositionCenter.GetFullScreenWidth新旧分辨率通用();
            var height = DDPositionCenter.GetFullScreenHeight新旧分辨率通用();
            var sp = DDPosition.getSprite(gameObject);

            // Two extra units on each axis leave a small overlap past the screen edges.
            var margin = 2;
            // 留几个像素 兼容以前的三星s7
            {
                width += margin;
                height += margin;
            }

            // 双向铺满
            var wratio = width / sp.rect.width;
            var hratio = height / sp.rect.height;
            // Taking the larger ratio covers both axes at the cost of cropping: a 722x1282 target
            // over a 720x1080 sprite gives 1.003 and 1.187, so 1.187 is used and the width
            // overflows.
            var ratio = Mathf.Max(wratio, hratio);
            transform.localScale = Vector3.one * ratio;

            // 遮住背景的左右不正确问题
            var p = transform.localPosition;

            {
                p.x = 0;
                p.y = 0;
            }
            // A NaN z would be written back into the transform unchanged, so it is reset to 0.
            if (float.IsNaN(p.z))
            {
                p.z = 0;
            }

            transform.localPosition = p;
        }
    }
}
