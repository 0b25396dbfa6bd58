/*
 * Static front end for delayed, repeating and per-frame calls built on MovementEffects.Timing.
 * Every public call except ___GetTiming first fetches one global Timing through GetGTiming and
 * forwards to _DDDelayExtention with that Timing's GameObject. All of those calls therefore share
 * one schedule that survives scene loads, addressed by tag for pause, resume, kill and lookup.
 * ___GetTiming instead uses GetTiming, which keeps one Timing per scene in mTimings and creates it
 * on demand.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MovementEffects;
using UnityEngine.SceneManagement;

namespace RENLAVO
{
    public static class DDDelay
    {
        /// <summary>
        /// Holds one Timing per scene, filled by GetTiming; entries for unloaded scenes are pruned
        /// only when a new scene is added.
        /// </summary>
        private static Dictionary<Scene, MovementEffects.Timing> mTimings = new Dictionary<Scene, MovementEffects.Timing>();

        /// <summary>
        /// Created on first use by GetGTiming and reused afterwards.
        /// </summary>
        private static Timing sDontDestroyOnLoadTiming = null;

        /// <summary>
        /// Recorded in GetGTiming so GetTiming can route objects in the DontDestroyOnLoad scene to
        /// the global Timing.
        /// </summary>
        private static UnityEngine.SceneManagement.Scene sDontDestroyOnLoadScene;

        /// <summary>
        /// Picks the Timing for the scene obj belongs to, creating one if that scene has none yet.
        /// </summary>
        public static MovementEffects.Timing ___GetTiming(GameObject obj)
        {
            return GetTiming(obj.scene);
        }

        static MovementEffects.Timing GetGTiming()
        {
            // Unity's bool conversion is false both for null and for a destroyed component, so a
            // destroyed Timing is rebuilt here.
            if (sDontDestroyOnLoadTiming)
            {
                return sDontDestroyOnLoadTiming;
            }

            var go = new GameObject("Movement Effects");
            MonoBehaviour.DontDestroyOnLoad(go);

            // After DontDestroyOnLoad, go.scene is the special DontDestroyOnLoad scene, which is
            // why it is read only after that call.
            sDontDestroyOnLoadScene = go.scene;
            sDontDestroyOnLoadTiming = go.AddComponent<MovementEffects.Timing>();
            return sDontDestroyOnLoadTiming;
        }

        /// <summary>
        /// 获取场景的timing，用于下面的DelayCall扩展，不用自己获取，但是需要传入场景
        /// </summary>
        /// <param name="scene">场景，可以用gameobject.scene获取</param>
        /// <returns>对应场景挂载的timing，用于这个场景的延迟调用等</returns>
        static MovementEffects.Timing GetTiming(Scene scene)
        {
            // Objects in the DontDestroyOnLoad scene share the global Timing instead of getting an
            // mTimings entry.
            if (scene == sDontDestroyOnLoadScene)
            {
                return sDontDestroyOnLoadTiming;
            }

            // first if there is already a timing for the given scene, return it
            MovementEffects.Timing ret;
            if (mTimings.TryGetValue(scene, out ret))
            {
                return ret;
            }

            // otherwise, destroy all timings for already-unloaded scenes and create a new one for the given scene
            int c = SceneManager.sceneCount;

            // clear possible memory leak
            var unloaded = new HashSet<Scene>();
            // Pruning starts from every cached scene and strikes off each scene still loaded: with
            // A and B cached and A and C loaded, only B is removed.
            foreach (var pair in mTimings)
            {
                unloaded.Add(pair.Key);
            }
            for (int i = 0; i < c; i++)
            {
                var s = SceneManager.GetSceneAt(i);
                unloaded.Remove(s);
            }
            // Only the dictionary entries are dropped; no GameObject is destroyed here.
            foreach (var s in unloaded)
            {
                mTimings.Remove(s);
            }

            var go = new GameObject("Movement Effects");
            // Moving the holder into the target scene means its Timing is destroyed along with
            // that scene's objects when the scene unloads.
            SceneManager.MoveGameObjectToScene(go, scene);
            ret = go.AddComponent<MovementEffects.Timing>();
            mTimings.Add(scene, ret);
            return ret;
        }

        /// <summary>
        /// 延时调用方法，用于等待或循环直到符合条件，用于任意类
        /// </summary>
        /// <param name="tag">设置tag 后续用于cancel</param>
        /// <param name="delay">延迟时间</param>
        /// <param name="action">延迟调用的方法</param>
        public static void DelayCall(string tag, float delay, Action action)
        {
            // Tagged overloads register the call under tag so it can later be paused, resumed,
            // killed or checked by that tag.
            var t = GetGTiming();
            _DDDelayExtention.DelayCall(t.gameObject, tag, delay, action);
        }

        /// <summary>
        /// The local is named timing because t is the argument handed to action.
        /// </summary>
        public static void DelayCall<T>(string tag, float delay, Action<T> action, T t)
        {
            var timing = GetGTiming();
            _DDDelayExtention.DelayCall<T>(timing.gameObject, tag, delay, action, t);
        }

        public static void DelayCallRepeat(string tag, float period, Action action)
        {
            var timing = GetGTiming();
            _DDDelayExtention.DelayCallRepeat(timing.gameObject, tag, period, action);
        }

        public static void DelayCallRepeat<T>(string tag, float period, Action<T> action, T t)
        {
            var timing = GetGTiming();
            _DDDelayExtention.DelayCallRepeat<T>(timing.gameObject, tag, period, action, t);
        }

        public static void DelayCallEveryFrame(string tag, Action action)
        {
            var t = GetGTiming();
            _DDDelayExtention.DelayCallEveryFrame(t.gameObject, tag, action);
        }

        public static void DelayCallEveryFrame<T>(string tag, Action<T> action, T t)
        {
            var timing = GetGTiming();
            _DDDelayExtention.DelayCallEveryFrame<T>(timing.gameObject, tag, action, t);
        }

        /// <summary>
        /// 暂停任意延迟调用，包括匿名调用。一般同步调用无法暂停，协程可以。
        /// </summary>
        /// <param name="tag">tag 代表同一行的同步代码</param>
        /// <returns>返回值代表有没有tag延迟调用成功</returns>
        public static bool DelayPause(string tag)
        {
            var t = GetGTiming();
            return _DDDelayExtention.DelayPause(t.gameObject, tag);
        }

        /// <summary>
        /// 恢复任意延迟调用，包括匿名调用。一般同步调用无法暂停，协程可以。
        /// </summary>
        /// <param name="tag">tag 代表同一行的同步代码</param>
        /// <returns>返回值代表有没有tag延迟调用成功</returns>
        public static bool DelayResume(string tag)
        {
            var t = GetGTiming();
            return _DDDelayExtention.DelayResume(t.gameObject, tag);
        }

        /// <summary>
        /// 暂停所有延迟调用
        /// </summary>
        /// <returns>返回值代表有没有tag延迟调用成功</returns>
        public static bool DelayPauseAll()
        {
            // Pause, resume and kill act only on calls held by the global Timing, never on
            // per-scene Timings from GetTiming.
            var timing = GetGTiming();
            return _DDDelayExtention.DelayPauseAll(timing.gameObject);
        }

        /// <summary>
        /// 恢复所有延迟调用
        /// </summary>
        /// <returns>返回值代表有没有tag延迟调用成功</returns>
        public static bool DelayResumeAll()
        {
            var t = GetGTiming();
            return _DDDelayExtention.DelayResumeAll(t.gameObject);
        }

        /// <summary>
        /// 移除tag对应的延迟调用
        /// </summary>
        public static int DelayKill(string tag)
        {
            var t = GetGTiming();
            return _DDDelayExtention.DelayKill(t.gameObject, tag);
        }

        public static void DelayKillAll()
        {
            var t = GetGTiming();
            _DDDelayExtention.DelayKillAll(t.gameObject);
        }

        /// <summary>
        /// 打印所有延迟调用
        /// </summary>
        public static string DelayDump()
        {
            // Dumps only the global Timing's calls, returning the text built by _DDDelayExtention.
            var t = GetGTiming();
            return _DDDelayExtention.DelayDump(t.gameObject);
        }

        /// <summary>
        /// 检查延迟调用的tag是否存在
        /// </summary>
        public static bool DelayContains(string tag)
        {
            var t = GetGTiming();
            return _DDDelayExtention.DelayContains(t.gameObject, tag);
        }

        /// <summary>
        /// 检查延迟调用的tag是否暂停
        /// </summary>
        public static bool DelayIsPause(string tag)
        {
            var t = GetGTiming();
            return _DDDelayExtention.DelayIsPause(t.gameObject, tag);
        }

        public static void DelayCall(float delay, Action action)
        {
            var t = GetGTiming();
            _DDDelayExtention.DelayCall(t.gameObject, delay, action);
        }

        public static void DelayCall<T>(float delay, Action<T> action, T t)
        {
            var timing = GetGTiming();
            _DDDelayExtention.DelayCall<T>(timing.gameObject, delay, action, t);
        }

        public static void DelayCallRepeat(float period, Action action)
        {
            var timing = GetGTiming();
            _DDDelayExtention.DelayCallRepeat(timing.gameObject, period, action);
        }

        public static void DelayCallRepeat<T>(float period, Action<T> action, T t)
        {
            var timing = GetGTiming();
            _DDDelayExtention.DelayCallRepeat<T>(timing.gameObject, period, action, t);
        }

        public static void DelayCallEveryFrame(Action action)
        {
            var t = GetGTiming();
            _DDDelayExtention.DelayCallEveryFrame(t.gameObject, action);
        }

        public static void DelayCallEveryFrame<T>(Action<T> action, T t)
        {
            var timing = GetGTiming();
            _DDDelayExtention.DelayCallEveryFrame<T>(timing.gameObject, action, t);
        }
    }
}
