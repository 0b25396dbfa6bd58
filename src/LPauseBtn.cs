/*
 * Pause button: it blocks clicks on LSetArray, sets the shared TimePause flag to 1 and pushes the
 * "pause" scene.
 */
using RENLAVO;
using UnityEngine;

public class LPauseBtn : MonoBehaviour
{
    private RectTransform canvas;
    private Vector2 offset;
    
    void Start()
    {
        canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();
    }

    public void mPause暂停()
    {
        LSetArray.Instance.isClick = false;
        GamePref.sInstance.TimePause = 1;
        DDLoadLevel.PushScene("pause");
    }
}
