/*
 * Lets any thread schedule an action that runs on Unity's main thread after a real-time delay.
 * MTDelayCall files a "start coroutine" action in a locked static dictionary. The hidden
 * behaviour's Update drains that dictionary on the main thread, and the coroutine waits in real
 * time before running the action. MTKillDelayCall replaces a pending entry with a "stop coroutine"
 * action.
 */
using System.Collections.Generic;
using System.Collections;
using System;

using UnityEngine;

namespace RENLAVO
{
    public class DDMTDelayCallManager
    {
        private static DDMTDelayCallManager _sInstance = null;

        /// <summary>
        /// The first access creates a GameObject, so it must happen on the main thread; the getter
        /// has no lock.
        /// </summary>
        public static DDMTDelayCallManager sInstance
        {
            get
            {
                if (_sInstance != null) return _sInstance;

                GameObject go = new GameObject();
                go.name = "DDMTDelayCallManager";
                DDMTDelayCallManagerBehaviour be = go.AddComponent<DDMTDelayCallManagerBehaviour>();
                _sInstance = new DDMTDelayCallManager();
                _sInstance.mBehaviour = be;
                be.mManager = _sInstance;
                GameObject.DontDestroyOnLoad(go);

                return _sInstance;
            }
        }

        DDMTDelayCallManagerBehaviour mBehaviour = null;

        /// <summary>
        /// Wait object polled by the coroutine runner, which calls MoveNext every frame until it
        /// returns false. It measures realtimeSinceStartup from construction, so the time scale has
        /// no effect, and Current gives the elapsed seconds.
        /// </summary>
        public class MyRealTimeWaitForSeconds : IEnumerator
        {
            float waitTime;
            float lastTime = Time.realtimeSinceStartup;

            public MyRealTimeWaitForSeconds(float second)
            {
                waitTime = second;
            }

            public object Current
            {
                get
                {
                    return Time.realtimeSinceStartup - lastTime;
                }
            }

            public bool MoveNext()
            {
                return (Time.realtimeSinceStartup - lastTime < waitTime);
            }

            public void Reset()
            {
                lastTime = Time.realtimeSinceStartup;
            }
        }

        IEnumerator _dontcallthisDelayCall(float aDelayTime, Action aAction)
        {
            yield return new MyRealTimeWaitForSeconds(aDelayTime);
            aAction();
        }

        /// <summary>
        /// Keyed by enumerator, so there is at most one pending action per delayed call; a later
        /// write replaces an earlier one.
        /// </summary>
        static Dictionary<IEnumerator, Action> mExecuteOnMainThread = new Dictionary<IEnumerator, Action>();

        /// <summary>
        /// Runs every queued action under the lock, then clears them all.
        /// </summary>
        internal void Update()
        {
            lock (mExecuteOnMainThread)
            {
                foreach (var pair in mExecuteOnMainThread)
                {
                    pair.Value();
                }

                mExecuteOnMainThread.Clear();
            }
        }

        /// <summary>
        /// Returns the enumerator as the handle for MTKillDelayCall. The coroutine only starts on
        /// the behaviour's next Update, and the delay is counted from that start.
        /// </summary>
        public IEnumerator MTDelayCall(float aDelayTime, Action aAction)
        {
            IEnumerator e = _dontcallthisDelayCall(aDelayTime, aAction);
            lock (mExecuteOnMainThread)
            {
                mExecuteOnMainThread[e] = () =>
                {
                    mBehaviour.StartCoroutine(e);
                };
            }
            return e;
        }

        //从任意线程都可以调用
        public void MTKillDelayCall(IEnumerator e)
        {
            lock (mExecuteOnMainThread)
            {
                mExecuteOnMainThread.Remove(e);
                // If the start has not run yet, it is dropped, and only the stop is queued.
                mExecuteOnMainThread[e] = () => { mBehaviour.StopCoroutine(e); };
            }
        }
    }//class

    public class DDMTDelayCallManagerBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Set by the sInstance getter, which builds the manager and the behaviour together.
        /// </summary>
        internal DDMTDelayCallManager mManager;

        public void Update()
        {
            mManager.Update();
        }
    }//class

}//namespace DD
