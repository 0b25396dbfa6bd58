/*
 * Treats the loaded scenes as a stack whose top is the highest index, and builds each load
 * operation on PopAndPushScene: pop some top scenes and load one new scene. When every scene is
 * popped it does a single-mode load. Otherwise it loads additively and unloads the old top scenes
 * when sceneLoaded fires. PopScene unloads from the top without loading anything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

namespace RENLAVO
{
    /// <summary>
    /// 要注意，可能别的情况下会调用[SceneManager.LoadScene]
    /// 效果会和该方法冲突
    /// 请确保没有其他脚本调用[SceneManager.LoadScene]
    /// </summary>
    public class DDLoadLevel : MonoBehaviour
    {
        /// <summary>
        /// 叠加场景模式
        /// </summary>
        /// <param name="sceneName"></param>
        public static void LoadByKeep(string sceneName, int sceneCountToKeep)
        {
            // E.g. with 3 scenes, keeping 1 pops 2; keeping 0 pops all, and keeping sceneCount
            // pops none.
            PopAndPushScene(sceneName, SceneManager.sceneCount - sceneCountToKeep);
        }

        /// <summary>
        /// 回退模式
        /// </summary>
        /// <param name="sceneName"></param>
        /// <param name="sceneCountToPop"></param>
        public static void LoadByPop(string sceneName, int sceneCountToPop)
        {
            PopAndPushScene(sceneName, sceneCountToPop);
        }

        /// <summary>
        /// 替换上一个场景
        /// </summary>
        /// <param name="sceneName"></param>
        public static void ReplaceTop(string sceneName)
        {
            LoadByPop(sceneName, 1);
        }

        /// <summary>
        /// 替换根场景
        /// </summary>
        /// <param name="sceneName"></param>
        public static void LoadRoot(string sceneName)
        {
            LoadByKeep(sceneName, 0);
        }

        /// <summary>
        /// 叠加到顶层
        /// </summary>
        /// <param name="sceneName"></param>
        public static void PushScene(string sceneName)
        {
            LoadByKeep(sceneName, SceneManager.sceneCount);
        }

        /// <summary>
        /// 从顶层删除
        /// </summary>
        /// <param name="sceneCountToPop"></param>
        public static void PopScene(int sceneCountToPop = 1)
        {
            lastPopSceneFrameCount = Time.frameCount;

            // Walks down from the top index over sceneCountToPop indices; e.g. with 4 scenes and a
            // count of 2, the scenes at indices 3 and 2 are unloaded.
            for (var i = SceneManager.sceneCount - 1; i > (SceneManager.sceneCount - 1) - sceneCountToPop; i--)
            {
                SceneManager.UnloadSceneAsync(SceneManager.GetSceneAt(i));
            }
        }

        static void PopAndPushScene(string sceneName, int sceneCountToPop)
        {
            // Popping every scene is done as one single-mode load, which replaces them all at
            // once.
            if (SceneManager.sceneCount == sceneCountToPop)
            {
                SceneManager.LoadScene(sceneName);
                return;
            }

            // The scenes to drop are captured before the additive load, so the new scene is not
            // among them.
            List<Scene> oldScenes = new List<Scene>();
            for (int i = 0; i < sceneCountToPop; i++)
            {
                var scene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1 - i);
                oldScenes.Add(scene);
            }

            SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
            // Declared null first so the lambda can unsubscribe itself after one run; it reacts to
            // the next sceneLoaded event of any scene, which is why other LoadScene callers
            // conflict with this class.
            UnityAction<Scene, LoadSceneMode> action = null;
            action = (Scene newScene, LoadSceneMode mode) =>
            {
                foreach (var scene in oldScenes)
                {
                    SceneManager.UnloadSceneAsync(scene);
                }

                SceneManager.sceneLoaded -= action;
            };
            SceneManager.sceneLoaded += action;
        }

        /// <summary>
        /// Frame number of the latest PopScene call, -1 before any.
        /// </summary>
        static int lastPopSceneFrameCount = -1;
    }
}
