/*
 * Merges real touches and left-mouse drags into one stream of DDTouch events that DDTouchSingle
 * passes to a single registered callback. Each frame, Update decides which source owns the gesture
 * (mouse or one tracked finger) and hands a Touch to Callback. Callback converts the Touch to
 * design units centred on the screen, works out the delta from the previous event and calls the
 * callback. The mIsMouse and mIsTouch flags stay set from Began until an Ended event or a false
 * return clears them, so only one gesture is followed at a time.
 */
using UnityEngine;

using depth;

namespace RENLAVO
{
    public class DDTouchMultiple: MonoBehaviour
    {
    }

    /// <summary>
    /// Position and DeltaPosition are in design units measured from the screen centre, not raw
    /// pixels.
    /// </summary>
    public class DDTouch
    {
        public Vector2 Position;
        public Vector2 DeltaPosition;
        public TouchPhase Phase;

        public DDTouch()
        {
        }

        public override string ToString()
        {
            return Phase + ", x, " + Position.x.ToString("f1") + ", y, " + Position.y.ToString("f1");
        }
    }

    public class DDTouchSingle: MonoBehaviour
    {
        /// <summary>
        /// Finger id of the followed gesture; Update matches touches against it, and synthetic
        /// mouse touches overwrite it too.
        /// </summary>
        int mLastTouchFingerID = -1;

        DDTouchCallback mCallback;

        bool mIsMouse = false;
        bool mIsTouch = false;

        /// <summary>
        /// Previous delivered event, used for DeltaPosition; it is null until the first Callback,
        /// which is always a Began, so no delta is read from it then.
        /// </summary>
        DDTouch mLastDDTouch;
        Touch mLastUnityTouch;

        bool testCallbackIsNull;

        /// <summary>
        /// AddCallback， Callback 屏幕中所有的Touch事件
        /// </summary>
        /// <param name="cb">A touch callback.</param>
        public void AddCallback(DDTouchCallback cb)
        {
            mCallback = cb;
        }

        void Callback(Touch aUnityTouch)
        {
            DDTouch ddTouch = ConvertScreenUITo2DUI(aUnityTouch);

            // Touch is a struct passed by value, so this rewrite changes only the copy later kept
            // in mLastUnityTouch; ddTouch already holds the original phase.
            if (aUnityTouch.phase == TouchPhase.Canceled)
            {
                aUnityTouch.phase = TouchPhase.Ended;
            }
            // Stationary touches send no event and leave the last-touch state unchanged.
            if (aUnityTouch.phase == TouchPhase.Stationary)
            {
                return;
            }

            if (ddTouch.Phase == TouchPhase.Began)
            {
                // A new gesture starts with zero delta, so the previous gesture's last position is
                // never subtracted.
                ddTouch.DeltaPosition = Vector2.zero;
            }
            else if (ddTouch.Phase == TouchPhase.Moved && ddTouch.Position == mLastDDTouch.Position)
            {  // DeltaPosition为0
                // A Moved event at the same design position as the last one is dropped; two frames
                // both mapping to (12.5, -40.0) send only the first.
                return;
            }
            else
            {
                // Delta is taken between consecutive delivered events in design units, e.g.
                // previous (10, 20) and current (15, 18) give (5, -2); it replaces the Unity delta
                // copied during conversion.
                ddTouch.DeltaPosition = ddTouch.Position - mLastDDTouch.Position;
            }

            if (!testCallbackIsNull)
            {
                testCallbackIsNull = true;
            }

            // 如果返回false，立刻取消其他事件的调用：Touch实例的传递！！
            // 如果结束，则清除资料
            if (mCallback != null
                && mCallback(ddTouch) == false
                || ddTouch.Phase == TouchPhase.Ended
            )
            {
                // A false return or an Ended phase releases the source, so the next Update waits
                // for a fresh Began; since && binds tighter than ||, Ended clears the flags even
                // with no callback registered.
                mIsMouse = false;
                mIsTouch = false;
            }

            // State is stored even after Ended, so a later interrupting Began can still send Ended
            // at this finger's last position.
            mLastDDTouch = ddTouch;
            mLastUnityTouch = aUnityTouch;

            mLastTouchFingerID = aUnityTouch.fingerId;
        }

        /// <summary>
        /// Checks sources in fixed priority: an active mouse drag, an active touch gesture, then a
        /// new touch Began, then a new mouse press; new gestures start only in the last loaded
        /// scene.
        /// </summary>
        void Update()
        {
            // Mouse优先算直接放回
            // 已经是Mouse了
            if (mIsMouse)
            {
                // Mouse处理
                // 左键拖动,划屏
                if (Input.GetMouseButton(0))
                {
                    Touch aTouch = new Touch();
                    aTouch.position = Input.mousePosition;

                    aTouch.phase = TouchPhase.Moved;
                    aTouch.fingerId = 123498435;
                    Callback(aTouch);
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    Touch aTouch = new Touch();
                    aTouch.position = Input.mousePosition;

                    aTouch.phase = TouchPhase.Ended;
                    aTouch.fingerId = 999;
                    Callback(aTouch);
                }
                // While a mouse gesture is active, real touches are ignored, and nothing is sent
                // if the button is neither held nor just released.
                return;
            }
            else if (mIsTouch)
            {  //画面内开始划屏，没有判断在不在TouchPhase.Ended之后的

                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch aTouch = Input.GetTouch(i);

                    // 捕获新的TouchBegin的问题
                    if (aTouch.phase == TouchPhase.Began)
                    {  // 捕获新的TouchBegin的问题

                        // A finger beginning while one is tracked first closes the current gesture
                        // with a synthetic Ended at its last position, so the callback never sees
                        // two open gestures.
                        Touch aNewTouch = new Touch();
                        aNewTouch.phase = TouchPhase.Ended;
                        aNewTouch.position = mLastUnityTouch.position;
                        aNewTouch.fingerId = mLastTouchFingerID;
                        Callback(aNewTouch);

                        // Re-set because the synthetic Ended above cleared both flags.
                        mIsTouch = true;
                        Callback(aTouch);
                        return;
                    }
                }

                // Only the tracked finger is forwarded; if it has vanished, no event is sent and
                // the gesture stays open.
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch aTouch = Input.GetTouch(i);
                    if (aTouch.phase == TouchPhase.Canceled)
                    {
                        aTouch.phase = TouchPhase.Ended;
                    }

                    if (aTouch.phase == TouchPhase.Stationary)
                    {
                        continue;
                    }

                    // 跟进Touch ID在滑动，发生了很多特殊的变化，比如：最后的Startinory一直没有Ended状态
                    if (aTouch.fingerId == mLastTouchFingerID)
                    {
                        Callback(aTouch);
                        return;
                    }
                }

                return;
            }

            // !!退出里面若有真实Touch
            if (gameObject.scene != UnityEngine.SceneManagement.SceneManager.GetSceneAt(UnityEngine.SceneManagement.SceneManager.sceneCount - 1))
            {
                return;
            }

            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch aTouch = Input.GetTouch(i);
                if (aTouch.phase == TouchPhase.Began)
                {
                    mIsTouch = true;
                    Callback(aTouch);
                    return;
                }
            }

            // 非touch情况下立刻检测mouse，相当于没有真实触屏了mouse的判断
            // else if mouse点击开始
            if (Input.GetMouseButtonDown(0))
            {

                // The mouse is checked only when no touch began this frame, so a real finger wins.
                Touch aTouch = new Touch();
                aTouch.position = Input.mousePosition;
                aTouch.phase = TouchPhase.Began;

                mIsMouse = true;
                Callback(aTouch);
                return;
            }

        }

        /// <summary>
        /// Moves the origin to the screen centre and scales to 720 units across the width when the
        /// flag is set, otherwise 1280 down the height. On a 1080x1920 screen with the flag set,
        /// the scale is 720/1080 ≈ 0.667, and a tap at (1080, 960) becomes (540, 0) × 0.667 = (360,
        /// 0).
        /// </summary>
        static DDTouch ConvertScreenUITo2DUI(Touch touch)
        {
            if (touch.phase == TouchPhase.Stationary)
            {  // 如果有Stationary的情况，统一要变成Moved
                touch.phase = TouchPhase.Moved;
            }

            Vector2 aPositionNeedsToSubstract = new Vector2();

            aPositionNeedsToSubstract.x = Screen.width * 0.5f;
            aPositionNeedsToSubstract.y = Screen.height * 0.5f;

            DDTouch aDD_Touch = new DDTouch();
            aDD_Touch.Phase = touch.phase;

            float aScale = 0;
            if (DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd == true)
            {
                aScale = 720f / Screen.width;
            }
            else
            {
                //横屏适配有黑边的情况下
                aScale = 1280f / Screen.height;
            }
            aDD_Touch.Position = touch.position - aPositionNeedsToSubstract;
            aDD_Touch.DeltaPosition = touch.deltaPosition;

            aDD_Touch.Position *= aScale;
            aDD_Touch.DeltaPosition *= aScale;

            return aDD_Touch;
        }
    }
}
