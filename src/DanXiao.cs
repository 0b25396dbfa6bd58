/*
 * Handles a board piece being tapped while a prop is armed, and being hit by a prop collider. A
 * tap reads the piece's grid cell from its parent's name. It then clears that cell (prop 0) or its
 * whole row and column (prop 1) through SetArray, and ends the prop two seconds later. A hit from
 * a "daoju"-tagged collider swaps the piece's child visuals, zeroes its cell in dAarray and
 * destroys the piece after two seconds. Both paths share the aX and aY fields.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using DG.Tweening;
public class DanXiao : MonoBehaviour, IPointerDownHandler
{
    private string pName;
    private int slotIndex;
    private int aX;
    private int aY;
    private int ran;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Both flags must be set, otherwise the tap does nothing at all.
        if (SetArray.Instance.isClick && DontDestroy.Instance.isClick道具动画前不能点击棋子)
        {
            GamePref.sInstance.TimePause = 0;
            SlotPanel.Instance.DaoJu棋盘下降();
            pName = transform.parent.name;
            // Drops the first four characters of the parent name and parses the rest, so a
            // remainder of "37" gives aX 3 and aY 7. A non-numeric remainder makes int.Parse
            // throw.
            slotIndex = int.Parse(pName.Remove(0, 4));
            aX = slotIndex / 10;
            aY = slotIndex % 10;
            // Any daojuNum other than 0 or 1 clears nothing, but the time pause, the board drop
            // and the GameOverLookAd reset below still happen.
            switch (SetArray.Instance.daojuNum)
            {
                case 0:
                    SetArray.Instance.mDes单消(aX, aY);
                    StartCoroutine(daojuTimer());
                    break;
                case 1:
                    if (SlotPanel.Instance.gameMode != GameMode.HelpMode)
                    {
                        DontDestroy.Instance.isshibai已经失败 = false;
                    }
                    // The "shouzhi" object is removed only on first use, and the flag is set only
                    // if that object was found, so a later tap tries again.
                    if (GamePref.sInstance.Is第一次看广告使用道具 == 0)
                    {
                        GameObject go = GameObject.Find("shouzhi");
                        if (go != null)
                        {
                            GamePref.sInstance.Is第一次看广告使用道具 = 1;
                            Destroy(go.gameObject);
                        }
                    }
                    SetArray.Instance.mDes行消(aX);
                    SetArray.Instance.mDes列消(aY);
                    // In help mode the prop count is not spent, and Help switches mode instead.
                    if (SlotPanel.Instance.gameMode == GameMode.HelpMode)
                    {
                        Help.Instance.m改变模式();
                    }
                    else
                    {
                        GamePref.sInstance.DaoJu多消道具--;
                        DontDestroy.Instance.daojuTextUpdate();
                    }
                    StartCoroutine(daojuTimer());
                    break;
            }

            GamePref.sInstance.GameOverLookAd游戏结束看广告 = 0;
        }


    }
    /// <summary>
    /// Ends the active prop through SetArray.daojulose two seconds after use.
    /// </summary>
    IEnumerator daojuTimer()
    {
        yield return new WaitForSeconds(2f);
        SetArray.Instance.daojulose();
    }
    public void OnTriggerEnter(Collider other)
    {
        // Only an object named "item" recomputes its cell. Any other object keeps aX and aY from
        // its last tap, or 0,0 if it was never tapped.
        if (transform.name == "item")
        {
            pName = transform.parent.name;
            slotIndex = int.Parse(pName.Remove(0, 4));
            aX = slotIndex / 10;
            aY = slotIndex % 10;
        }
        if (other.tag == "daoju")
        {
            // Runs on every daoju hit, even when none of the branches below matches.
            GamePool.Kuang棋子消();
            // Tags are tested before child counts, and a count of 4 before more than 2, so a
            // four-child piece takes the earlier branch. Each branch zeroes the cell and delays
            // the destroy by two seconds so the swapped visuals can show.
            if(transform.tag == "block")
            {
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(2).gameObject.SetActive(false);
                SetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(this.gameObject,2f);
            }
            else if (transform.tag == "time")
            {
                StartCoroutine(ScaleTime());
                SetArray.Instance.TimemodeAddTime();
                SetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(this.gameObject, 2f);
            }
            else if (transform.tag == "boom")
            {
                // Boom pieces need at least ten children, because index 9 is used.
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(5).gameObject.SetActive(false);
                transform.GetChild(8).gameObject.SetActive(false);
                transform.GetChild(9).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
                SetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(this.gameObject, 2f);
            }
            else if (transform.childCount == 4)
            {
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(2).gameObject.SetActive(false);
                SetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(this.gameObject, 2f);
            }
            else if (transform.childCount > 2)
            {
                // Needs at least six children for index 5. A piece with two or fewer children and
                // no listed tag is left untouched.
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(5).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
                SetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(this.gameObject, 2f);
            }

        }
    }

    /// <summary>
    /// Grows the piece to 1.5x over 0.3s, then moves it to the "Time" object over 0.7s, finishing
    /// before the two-second destroy.
    /// </summary>
    IEnumerator ScaleTime()
    {
        transform.DOScale(Vector3.one * 1.5f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        transform.DOMove(GameObject.Find("Time").transform.position, 0.7f);
    }

}
