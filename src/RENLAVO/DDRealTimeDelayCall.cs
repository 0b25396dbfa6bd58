/*
 * Runs actions on the main thread after a real-time delay; the time scale has no effect, and
 * DDHourGlass uses it for its timeout. Each entry holds an action and its absolute due time.
 * Update runs every due entry, logs its exceptions so later entries still run, and removes it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENLAVO
{
    //Only Main Thread
    internal class DDRealTimeDelayCall : MonoBehaviour
    {
        static DDRealTimeDelayCall _sInstance = null;
        public static DDRealTimeDelayCall sInstance
        {
            get
            {
                // The !! uses Unity's object-to-bool check, so a destroyed instance counts as
                // missing and a new persistent one is created.
                if (!!_sInstance)
                {
                    return _sInstance;
                }
                GameObject go = DDDontDestroy.NewDontDestroyGO("DDRealTimeDelayCall");
                _sInstance = go.AddComponent<DDRealTimeDelayCall>();

                return _sInstance;
            }
        }

        private DDRealTimeDelayCall() { }

        /// <summary>
        /// Pairs of action and absolute due time in realtimeSinceStartup seconds.
        /// </summary>
        List<KeyValuePair<Action, float>> _Actions = new List<KeyValuePair<Action, float>>();

        void Update()
        {
            float now = Time.realtimeSinceStartup;

            for (int i = 0; i < _Actions.Count; ++i)
            {
                // Count is read on each pass, so an action queued during a call with zero delay
                // can run in the same Update.
                if (_Actions[i].Value <= now)
                {
                    try
                    {
                        _Actions[i].Key();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }

                    // Stepping i back keeps the index on the element that just shifted into this
                    // slot.
                    _Actions.RemoveAt(i);
                    --i;
                }
            }
        }

        /// <summary>
        /// For example, a call at now = 12.5 with a 10-second delay is due at 22.5; a delay of zero
        /// or less runs on the next Update.
        /// </summary>
        public void DelayCall(float aDelayTime, Action aAction)
        {
            float now = Time.realtimeSinceStartup;

            KeyValuePair<Action, float> kv = new KeyValuePair<Action, float>(aAction, now + aDelayTime);
            _Actions.Add(kv);
        }
    }
}//namespace DD
