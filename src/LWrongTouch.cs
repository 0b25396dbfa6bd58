/*
 * A tap here, unless the ad-watching end state is set, cancels an active tool selection: it clears
 * the flag, hides the tool mask, resumes the timer and lowers the board.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class LWrongTouch : MonoBehaviour,IPointerDownHandler {

    public void OnPointerDown(PointerEventData eventData) {
        if (GamePref.sInstance.GameOverLookAd游戏结束看广告 == 1)
        {
            return;
        }
        if (LSetArray.Instance.isClick)
        {
            LSetArray.Instance.isClick = false;
            LSetArray.Instance.DaoJuMask.gameObject.SetActive(false);
            GamePref.sInstance.TimePause = 0;
            LSlotPanel.Instance.DaoJu棋盘下降();
        }
    }
}
