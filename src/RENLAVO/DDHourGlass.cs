/*
 * Shows one shared spinner overlay, found by the object name "DDHourGlass", and spins whatever
 * object carries this component. ShowHourGlass creates it from a prefab unless one exists, keeps
 * it across scene loads, and removes it after 10 real-time seconds unless a show or hide happened
 * in between. Rotation uses real time, so it keeps turning when the time scale is 0.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
    public class DDHourGlass : MonoBehaviour
    {
        /// <summary>
        /// Token shared by show and hide. Each change increments it, so a pending timeout only acts
        /// if nothing happened after its own show.
        /// </summary>
        private static int thisShowTick = 0;

        public static void ShowHourGlass()
        {
            if (!!GameObject.Find("DDHourGlass"))
            {
                return;
            }
            thisShowTick++;
            GameObject prefab = DDResourcesDD.Load("DDHourGlassCanvas") as GameObject;
            GameObject go = UnityEngine.Object.Instantiate(prefab);
            go.name = "DDHourGlass";
            UnityEngine.Object.DontDestroyOnLoad(go);

            // For example, a show at tick 1 followed by a hide and a new show leaves the tick at
            // 3, so the first timeout sees 1 ≠ 3 and leaves the new spinner in place.
            int nowTick = thisShowTick;
            DDRealTimeDelayCall.sInstance.DelayCall(10, () =>
            {
                if (nowTick == thisShowTick)
                {
                    HideHourGlass();
                }
            });
        }

        public static void HideHourGlass()
        {
            thisShowTick++;
            GameObject result = GameObject.Find("DDHourGlass");
            if (!!result)
            {
                UnityEngine.Object.Destroy(result);
            }
        }

        private float CIRCLE_TIME = 3.0f;//转一圈需要的时间 单位是秒
        private float mAngle = 0f;//此时此刻的角度

        float lastTime = 0;

        // Use this for initialization
        void Start()
        {
            lastTime = Time.realtimeSinceStartup;
        }

        // Update is called once per frame
        void Update()
        {
            float t = Time.realtimeSinceStartup;
            myUpdate(t - lastTime);
            lastTime = t;
        }

        /// <summary>
        /// At 3 seconds per turn, one second adds 120 degrees; subtracting 360 keeps the angle in a
        /// small range, and 360 - mAngle makes the spin clockwise.
        /// </summary>
        void myUpdate(float deltaTime)
        {
            mAngle += deltaTime * 360 / CIRCLE_TIME;

            if (mAngle > 360)
            {
                mAngle -= 360;
            }

            //设置Rotation属性
            transform.rotation = Quaternion.Euler(0, 0, 360 - mAngle);


        }
    }//class
}//namespace DD
