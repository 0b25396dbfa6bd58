/*
 * Passes Unity's application-focus event on to registered callbacks through a lazily created
 * singleton component on a GameObject made by DDDontDestroy.NewDontDestroyGO.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
    public class DDApplicationFocus : MonoBehaviour
    {
        List<Action<bool>> mCallbacks = new List<Action<bool>>();

        static DDApplicationFocus _sInstance = null;
        public static DDApplicationFocus sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    var go = DDDontDestroy.NewDontDestroyGO("DDApplicationFocus");
                    _sInstance = go.AddComponent<DDApplicationFocus>();
                }
                return _sInstance;
            }
        }

        public void AddApplicationFocusCallback(Action<bool> action)
        {
            // There is no duplicate check and no removal, so adding the same delegate twice calls
            // it twice, and callbacks stay registered for the singleton's lifetime.
            mCallbacks.Add(action);
        }

        public void OnApplicationFocus(bool focus)
        {
            DDLog.LogMethod();
            foreach (var action in mCallbacks)
            {
                try
                {
                    action(focus);
                }
                catch (Exception e)
                {
                    // Each callback's exception is logged and the loop moves on, so one failing
                    // listener does not keep the later ones from running.
                    Debug.LogException(e);
                }
            }
        }
    }
}
