/*
 * On a press, cancels a pending tool choice unless the game-over ad flag is 1. It clears isClick,
 * hides the tool mask, resets TimePause to 0 and lowers the board.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class WrongTouch : MonoBehaviour,IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GamePref.sInstance.GameOverLookAd游戏结束看广告 == 1)
            return;
        if (SetArray.Instance.isClick)
        {
            SetArray.Instance.isClick = false;
            SetArray.Instance.DaoJuMaskDan.gameObject.SetActive(false);
            GamePref.sInstance.TimePause = 0;
            SlotPanel.Instance.DaoJu棋盘下降();
        }
    }
}
