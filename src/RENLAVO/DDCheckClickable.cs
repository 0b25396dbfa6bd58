/*
 * Treats an object as clickable only when it belongs to the scene at the highest index in
 * SceneManager's loaded list, so objects in lower-index scenes are rejected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RENLAVO
{
    public class DDCheckClickable
    {
        public DDCheckClickable() { }

        public static bool IsClickable(Component comp)
        {
            return IsClickable(comp.gameObject);
        }

        /// <summary>
        /// 判断被点击对象是否可点击
        /// </summary>
        /// <param name="clickedObject">被点击对象</param>
        /// <returns>是否可点击</returns>
        public static bool IsClickable(GameObject clickedObject)
        {
            // 被点击物体所在的场景
            return clickedObject.scene == SceneManager.GetSceneAt(SceneManager.sceneCount - 1);
        }
    }
}
