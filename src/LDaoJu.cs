/*
 * Applies the selected board tool when the player presses a board cell. A press counts only while
 * LSetArray.isClick and the DontDestroy flag are both set. The cell comes from the parent slot's
 * name and the tool kind from LSetArray.daojuNum. Each handled kind calls LSetArray's clearing
 * methods, then daojuTimer calls LSetArray.daojulose two seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class LDaoJu : MonoBehaviour, IPointerDownHandler
{
    string pName;
    int slotIndex;
    int aX;
    int aY;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (LSetArray.Instance.isClick)
        {
            if (DontDestroy.Instance.isClick道具动画前不能点击棋子)
            {
                GamePref.sInstance.TimePause = 0;
                // Resetting TimePause to 0 and lowering the board happen before the tool kind is
                // checked, so they run for any daojuNum.
                LSlotPanel.Instance.DaoJu棋盘下降();
                pName = transform.parent.name;
                // The first four characters of the parent name are dropped and the rest is read as
                // an index with 25 cells per row. For example, slot57 gives index 57, so aX = 2
                // and aY = 7.
                slotIndex = int.Parse(pName.Remove(0, 4));
                aX = slotIndex / 25;
                aY = slotIndex % 25;
                switch (LSetArray.Instance.daojuNum)
                {
                    /* 单道具 */
                    case 0:
                        LSetArray.Instance.mDes单消(aX, aY);
                        StartCoroutine(daojuTimer());
                        break;
                    /* 多道具 */

                    case 1:
                        Debug.Log(1);
                        DontDestroy.Instance.isshibai已经失败 = false;
                        // The shouzhi object is destroyed, and the once-only flag set to 1, only
                        // when that object exists. Otherwise the flag stays 0 and the check
                        // repeats on the next use.
                        if (GamePref.sInstance.Is第一次看广告使用道具 == 0)
                        {
                            GameObject go = GameObject.Find("shouzhi");
                            if (go != null)
                            {
                                GamePref.sInstance.Is第一次看广告使用道具 = 1;
                                Destroy(go.gameObject);
                            }

                        }
                        // Kinds 1 and 2 each spend one DaoJu多消道具, while kind 0 spends none here.
                        GamePref.sInstance.DaoJu多消道具--;

                        LSetArray.Instance.mDes行消(aX);

                        LSetArray.Instance.mDes斜消(aX, aY);

                        StartCoroutine(daojuTimer());

                        break;
                    case 2:
                        Debug.Log(2);
                        GamePref.sInstance.DaoJu多消道具--;

                        LSetArray.Instance.mDes行消(aX);

                        LSetArray.Instance.mDes反斜消(aX, aY);


                        StartCoroutine(daojuTimer());
                        break;
                }
                // Runs after any daojuNum, including values that match no case.
                GamePref.sInstance.GameOverLookAd游戏结束看广告 = 0;
            }
        }
    }

  

    /// <summary>
    /// The coroutine runs on this component, so daojulose fires two seconds after the clearing
    /// calls.
    /// </summary>
    IEnumerator daojuTimer()
    {
        yield return new WaitForSeconds(2f);
        LSetArray.Instance.daojulose();
    }
}
