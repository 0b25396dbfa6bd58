/*
 * Passes Unity's application-pause event on to registered callbacks, in the order they were added,
 * through a lazily created singleton component on a GameObject made by
 * DDDontDestroy.NewDontDestroyGO.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
    public class DDApplicationPause : MonoBehaviour
    {
        List<Action<bool>> mCallbacks = new List<Action<bool>>();

        static DDApplicationPause _sInstance = null;
        public static DDApplicationPause sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    var go = DDDontDestroy.NewDontDestroyGO("DDApplicationPause");
                    _sInstance = go.AddComponent<DDApplicationPause>();
                }
                return _sInstance;
            }
        }

        public void AddApplicationPauseCallback(Action<bool> action)
        {
            // There is no duplicate check and no removal, so the same delegate added twice runs
            // twice on every pause change.
            mCallbacks.Add(action);
        }

        public void OnApplicationPause(bool pause)
        {
            foreach (var action in mCallbacks)
            {
                try
                {
                    action(pause);
                }
                catch (Exception e)
                {
                    // A throwing callback is logged and skipped, and the remaining callbacks still
                    // receive the pause state.
                    Debug.LogException(e);
                }
            }
        }
    }
}
