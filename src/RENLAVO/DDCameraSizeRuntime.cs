/*
 * Two edit-mode components adapt to screen shape using
 * DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd. One sets an orthographic camera's size, the
 * other a CanvasScaler's reference resolution and match mode, and each applies its setting in both
 * Awake and Start.
 */
using UnityEngine;

namespace RENLAVO
{
    [ExecuteInEditMode]
    public class DDCameraSizeRuntime : MonoBehaviour
    {
        void Awake()
        {
            changeCameraSize();
        }
        void Start()
        {
            changeCameraSize();
        }
        void changeCameraSize()
        {
            Camera c = GetComponent<Camera>();
            if (c != null && c.orthographic)
            {
                if (DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd)
                {
                    var height = DDPositionCenter.GetFullHeightIfWidth720();
                    // Orthographic size is half the view height in world units at 100 pixels per
                    // unit, e.g. a height of 1560 gives 7.8.
                    c.orthographicSize = (height / 2f) / 100f;
                }
                else
                {
                    // 6.4 is half of 1280 at 100 pixels per unit, the height of the 720x1280
                    // reference.
                    c.orthographicSize = 6.4f;
                }
            }
        }
    }

    [ExecuteInEditMode]
    public class DDCanvasRuntime : MonoBehaviour
    {
        void Awake()
        {
            ChangeCavasSetting();
        }
        void Start()
        {
            ChangeCavasSetting();
        }
        void ChangeCavasSetting()
        {
            UnityEngine.UI.CanvasScaler s = GetComponent<UnityEngine.UI.CanvasScaler>();
            s.referenceResolution = new Vector2(720f, 1280f);
            if (DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd)
            {
                // A value of 0 scales the canvas by width and 1 scales it by height.
                s.matchWidthOrHeight = 0;
            }
            else
            {
                s.matchWidthOrHeight = 1;
            }
        }
    }
}
