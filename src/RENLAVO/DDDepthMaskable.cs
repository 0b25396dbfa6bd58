/*
 * Sets this object's draw order once, at Awake, from the inspector value renderQueue.
 */
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// 配合 DepthMask配合使用的MonoBehavior
    /// </summary>
    [RequireComponent(typeof(Renderer))]  // 需要渲染组件
    public class DDDepthMaskable : MonoBehaviour
    {
        [Header("渲染队列")]
        public int renderQueue = 3300;

        void Awake()
        {
            var aRenderer = GetComponent<Renderer>();
            // Reading material gives this renderer its own material instance, so others sharing
            // the material keep their queue.
            aRenderer.material.renderQueue = renderQueue;
        }
    }
}
