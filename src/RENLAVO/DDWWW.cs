/*
 * Runs a WWW request on a new persistent GameObject and passes the result and user data to a
 * callback. StartWWW sets the URL and wrapped callback right after AddComponent, before Unity runs
 * the Start coroutine. Start waits for the request, invokes the callback, then schedules
 * destruction of the object through DDDelay.DelayCall.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
    public class DDWWW : MonoBehaviour
    {
        private string mUrl;
        private Action<WWW> mOnDone;
        IEnumerator Start()
        {
            WWW www = new WWW(mUrl);
            yield return www;
            mOnDone.Invoke(www);
            DDDelay.DelayCall(0, () => { GameObject.Destroy(gameObject); });
        }

        void Update ()
        {
        }

        public static void StartWWW(String aUrl, Action<WWW, object> aOnDone, object aUserData = null)
        {
            GameObject go = new GameObject();
            DontDestroyOnLoad(go);// 否则场景切换就被销毁了。
            DDWWW wwwStarter = go.AddComponent<DDWWW>();
            wwwStarter.mUrl = aUrl;
            wwwStarter.mOnDone = delegate (WWW myWWW)
            {
                // With a null callback nothing is logged or called, but the object is still
                // destroyed after the request.
                if (aOnDone != null)
                {
                    DDLog.Log("www done: url = "+aUrl+", www.error = " + myWWW.error + ", www.text = " + myWWW.text);
                    aOnDone(myWWW, aUserData);
                }
            };
        }
    }
}// namespace
