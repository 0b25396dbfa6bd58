/*
 * Runs the seven-day sign-in panel. Start reads two GamePref values: DayNum, the next day to claim
 * (0 before any claim or after a full week), and SignDay, the day of the month of the last claim.
 * From them it shows the stamps of claimed days and the timePre marker, then opens one day's claim
 * if SignDay is not today. Each day button, while its flag is set, stamps its day, stores today in
 * SignDay, advances DayNum, adds one item and spawns a floating reward copy; day 7 wraps DayNum to
 * 0. mCloseBtn destroys leftover copies, records the day of closing and pops the scene.
 */
using RENLAVO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class Sign : MonoBehaviour
{
    /// <summary>
    /// Stamp objects for days 1–7; an active stamp marks a day claimed in the current week.
    /// </summary>
    public GameObject signed1;
    public GameObject signed2;
    public GameObject signed3;
    public GameObject signed4;
    public GameObject signed5;
    public GameObject signed6;
    public GameObject signed7;
    public Text daojutext;

    public GameObject DaoJuItem;
    public GameObject Count;
    public GameObject DaoJuText;
    /// <summary>
    /// Gates for the day buttons, set in Start. Each button clears its own flag and sets no other,
    /// so one opening of the panel allows one claim.
    /// </summary>
    public bool IsCanSign1;
    public bool IsCanSign2;
    public bool IsCanSign3;
    public bool IsCanSign4;
    public bool IsCanSign5;
    public bool IsCanSign6;
    public bool IsCanSign7;
    public RectTransform pos; //一个利用RictT返回值来实现自动退出
    public GameObject get1;//item
    public GameObject get2;//item
    public GameObject get3;//item
    public GameObject get4;//item
    public GameObject get5;//item
    public GameObject get6;//item
    public GameObject get7;//item
    /// <summary>
    /// Markers for days 1–7. Start shows the one for the day to claim next; each claim hides its
    /// own marker and shows the next day's, and day 7 shows timePre1.
    /// </summary>
    public Text timePre1;
    public Text timePre2;
    public Text timePre3;
    public Text timePre4;
    public Text timePre5;
    public Text timePre6;
    public Text timePre7;

    public Image bgPanel;

    /// <summary>
    /// Entries are only added, so it holds every copy spawned while the panel is open.
    /// </summary>
    List<GameObject> daojuItem = new List<GameObject>();//点击关闭界面刷新函数的list

    void Start()
    {
        // pos is not fetched here and must be assigned in the inspector before Start runs.
        pos.DOMoveY(0, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
        GamePool.Kuang框进出();

        // First pass rebuilds the stamps from DayNum and clears every gate; the second pass below
        // opens at most one gate. For DayNum n from 2 to 7, days 1 to n-1 are stamped and timePre
        // n is shown; for example, DayNum 4 stamps days 1–3 and shows timePre4.
        switch (GamePref.sInstance.DayNum)
        {
            // DayNum 0 means either no claim yet or a finished week. If the last claim was not
            // today, all stamps are cleared for a new week; if it was today, all seven stay
            // stamped until another day.
            case 0:
                if (GamePref.sInstance.SignDay != DateTime.Now.Day)
                {
                    timePre1.gameObject.SetActive(true);
                    IsCanSign1 = false;
                    IsCanSign2 = false;
                    IsCanSign3 = false;
                    IsCanSign4 = false;
                    IsCanSign5 = false;
                    IsCanSign6 = false;
                    IsCanSign7 = false;
                    signed1.SetActive(false);
                    signed2.SetActive(false);
                    signed3.SetActive(false);
                    signed4.SetActive(false);
                    signed5.SetActive(false);
                    signed6.SetActive(false);
                    signed7.SetActive(false);


                }

                else
                {
                    IsCanSign1 = false;
                    IsCanSign2 = false;
                    IsCanSign3 = false;
                    IsCanSign4 = false;
                    IsCanSign5 = false;
                    IsCanSign6 = false;
                    IsCanSign7 = false;
                    signed1.SetActive(true);
                    signed2.SetActive(true);
                    signed3.SetActive(true);
                    signed4.SetActive(true);
                    signed5.SetActive(true);
                    signed6.SetActive(true);
                    signed7.SetActive(true);


                }

                break;
            // In this file DayNum becomes 1 only through the promotion in the second pass, so this
            // case shows a fresh, unstamped week.
            case 1:

                timePre1.gameObject.SetActive(true);
                IsCanSign1 = false;
                IsCanSign2 = false;
                IsCanSign3 = false;
                IsCanSign4 = false;
                IsCanSign5 = false;
                IsCanSign6 = false;
                IsCanSign7 = false;
                signed1.SetActive(false);
                signed2.SetActive(false);
                signed3.SetActive(false);
                signed4.SetActive(false);
                signed5.SetActive(false);
                signed6.SetActive(false);
                signed7.SetActive(false);

                break;

            case 2:
                timePre2.gameObject.SetActive(true);
                IsCanSign1 = false;
                IsCanSign2 = false;
                IsCanSign3 = false;
                IsCanSign4 = false;
                IsCanSign5 = false;
                IsCanSign6 = false;
                IsCanSign7 = false;
                signed1.SetActive(true);

                break;

            case 3:
                timePre3.gameObject.SetActive(true);
                IsCanSign1 = false;
                IsCanSign2 = false;
                IsCanSign3 = false;
                IsCanSign4 = false;
                IsCanSign5 = false;
                IsCanSign6 = false;
                IsCanSign7 = false;
                signed1.SetActive(true);
                signed2.SetActive(true);

                break;

            case 4:
                timePre4.gameObject.SetActive(true);
                IsCanSign1 = false;
                IsCanSign2 = false;
                IsCanSign3 = false;
                IsCanSign4 = false;
                IsCanSign5 = false;
                IsCanSign6 = false;
                IsCanSign7 = false;
                signed1.SetActive(true);
                signed2.SetActive(true);
                signed3.SetActive(true);

                break;
            case 5:
                timePre5.gameObject.SetActive(true);
                IsCanSign1 = false;
                IsCanSign2 = false;
                IsCanSign3 = false;
                IsCanSign4 = false;
                IsCanSign5 = false;
                IsCanSign6 = false;
                IsCanSign7 = false;
                signed1.SetActive(true);
                signed2.SetActive(true);
                signed3.SetActive(true);
                signed4.SetActive(true);

                break;

            case 6:
                timePre6.gameObject.SetActive(true);
                IsCanSign1 = false;
                IsCanSign2 = false;
                IsCanSign3 = false;
                IsCanSign4 = false;
                IsCanSign5 = false;
                IsCanSign6 = false;
                IsCanSign7 = false;
                signed1.SetActive(true);
                signed2.SetActive(true);
                signed3.SetActive(true);
                signed4.SetActive(true);
                signed5.SetActive(true);

                break;

            case 7:
                timePre7.gameObject.SetActive(true);
                IsCanSign1 = false;
                IsCanSign2 = false;
                IsCanSign3 = false;
                IsCanSign4 = false;
                IsCanSign5 = false;
                IsCanSign6 = false;
                IsCanSign7 = false;
                signed1.SetActive(true);
                signed2.SetActive(true);
                signed3.SetActive(true);
                signed4.SetActive(true);
                signed5.SetActive(true);
                signed6.SetActive(true);

                break;



            // Any DayNum outside 0–7 clears all stamps and opens day 1.
            default:

                IsCanSign1 = true;

                signed1.SetActive(false);
                signed2.SetActive(false);
                signed3.SetActive(false);
                signed4.SetActive(false);
                signed5.SetActive(false);
                signed6.SetActive(false);
                signed7.SetActive(false);

                break;
        }


        // Second pass: a claim opens only when an earlier claim exists (SignDay not 0) and its day
        // of the month differs from today's. If SignDay equals today, no gate is set and every day
        // button does nothing.
        if (GamePref.sInstance.SignDay != System.DateTime.Now.Day && GamePref.sInstance.SignDay != 0)
        {
            // A finished week (DayNum 0) turns into day 1 here. Case 0 above has already cleared
            // the stamps, so the new week starts unstamped.
            if (GamePref.sInstance.DayNum == 0)
            {
                GamePref.sInstance.DayNum = 1;
            }

            switch (GamePref.sInstance.DayNum)
            {
                case 1:
                    IsCanSign1 = true;
                    timePre1.gameObject.SetActive(true);
                    break;
                case 2:
                    IsCanSign2 = true;
                    timePre2.gameObject.SetActive(true);
                    break;
                case 3:
                    IsCanSign3 = true;
                    timePre3.gameObject.SetActive(true);
                    break;
                case 4:
                    IsCanSign4 = true;
                    timePre4.gameObject.SetActive(true);
                    break;
                case 5:
                    IsCanSign5 = true;
                    timePre5.gameObject.SetActive(true);
                    break;
                case 6:
                    IsCanSign6 = true;
                    timePre6.gameObject.SetActive(true);
                    break;
                case 7:
                    IsCanSign7 = true;
                    timePre7.gameObject.SetActive(true);
                    break;

            }
        }
        else if (GamePref.sInstance.SignDay == 0)
        {
            //签到按钮
            IsCanSign1 = true;
            timePre1.gameObject.SetActive(true);
        }

    }

    public void mCloseBtn()
    {
        GamePool.SpawnAS点击按钮声音();
        // The slide target is scaled by 512 / Screen.width: 12.8 on a 512-pixel-wide screen, 6.4
        // on a 1024-pixel-wide one.
        pos.DOMoveY(12.8f * (512f / Screen.width), 0.5f).SetEase(Ease.InBack, 1f, 0f);

        // DOFade takes alpha on the 0–1 scale, so this fades the background to 100/255 over 0.2 s.
        bgPanel.DOFade(100.0f / 255.0f, 0.2f);

        foreach (var item in daojuItem)
        {
            Destroy(item.gameObject);
        }

        // Only the day of the month is stored, and it is written whether or not a claim was made.
        GamePref.sInstance.sign未签到关闭时间 = System.DateTime.Now.Day;
        StartCoroutine(UIMove());


        MainPanelButton.is是否能点击为了避免一块按下出错 = true;
        GamePool.Kuang框进出();



    }
    /// <summary>
    /// Spawns an unparented DaoJuItem copy at the origin with scale 10 and writes a fixed message
    /// to daojutext; it changes no item count.
    /// </summary>
    public void CreateItem()
    {
        GameObject item = Instantiate(DaoJuItem);
        item.transform.localPosition = new Vector2(0, 0);
        item.transform.localScale = new Vector2(10, 10);
        daojutext.text = string.Format("获得一个单消道具,当前道具数量为:");
        Debug.Log("修改GamePref.instance.DaoJu的值");

    }

    /// <summary>
    /// Odd days (1, 3, 5, 7) each add one DaoJu单消道具 and even days (2, 4, 6) each add one DaoJu多消道具.
    /// Of the day buttons, only day 2 plays the click sound itself; the others rely on the sound in
    /// GetItem签到获取道具.
    /// </summary>
    public void mBtnClick签到按钮1()
    {
        if (IsCanSign1)
        {
            signed1.SetActive(true);
            GamePref.sInstance.SignDay = System.DateTime.Now.Day;
            timePre1.transform.gameObject.SetActive(false);
            timePre2.transform.gameObject.SetActive(true);
            GamePref.sInstance.DayNum = 2;
            GetItem签到获取道具(get1, signed1.transform.localPosition);
            GamePref.sInstance.DaoJu单消道具++;
            IsCanSign1 = false;
        }
    }
    public void mBtnClick签到按钮2()
    {
        if (IsCanSign2)
        {
            GamePool.SpawnAS点击按钮声音();
            signed2.SetActive(true);
            GamePref.sInstance.SignDay = System.DateTime.Now.Day;
            timePre2.transform.gameObject.SetActive(false);
            timePre3.transform.gameObject.SetActive(true);
            GamePref.sInstance.DayNum = 3;
            GetItem签到获取道具(get2, signed2.transform.localPosition);
            GamePref.sInstance.DaoJu多消道具++;
            IsCanSign2 = false;
        }
    }
    public void mBtnClick签到按钮3()
    {
        if (IsCanSign3)
        {
            signed3.SetActive(true);
            GamePref.sInstance.SignDay = System.DateTime.Now.Day;
            timePre3.transform.gameObject.SetActive(false);
            timePre4.transform.gameObject.SetActive(true);
            GamePref.sInstance.DayNum = 4;
            GetItem签到获取道具(get3, signed3.transform.localPosition);
            GamePref.sInstance.DaoJu单消道具++;
            IsCanSign3 = false;
        }
    }
    public void mBtnClick签到按钮4()
    {
        if (IsCanSign4)
        {
            signed4.SetActive(true);
            GamePref.sInstance.SignDay = System.DateTime.Now.Day;
            timePre4.transform.gameObject.SetActive(false);
            timePre5.transform.gameObject.SetActive(true);
            GamePref.sInstance.DayNum = 5;
            GetItem签到获取道具(get4, signed4.transform.localPosition);
            GamePref.sInstance.DaoJu多消道具++;
            IsCanSign4 = false;
        }
    }
    public void mBtnClick签到按钮5()
    {
        if (IsCanSign5)
        {
            signed5.SetActive(true);
            GamePref.sInstance.SignDay = System.DateTime.Now.Day;
            timePre5.transform.gameObject.SetActive(false);
            timePre6.transform.gameObject.SetActive(true);
            GamePref.sInstance.DayNum = 6;
            GetItem签到获取道具(get5, signed5.transform.localPosition);
            GamePref.sInstance.DaoJu单消道具++;
            IsCanSign5 = false;
        }
    }
    public void mBtnClick签到按钮6()
    {
        if (IsCanSign6)
        {
            signed6.SetActive(true);
            GamePref.sInstance.SignDay = System.DateTime.Now.Day;
            timePre6.transform.gameObject.SetActive(false);
            timePre7.transform.gameObject.SetActive(true);
            GamePref.sInstance.DayNum = 7;
            GetItem签到获取道具(get6, signed6.transform.localPosition);
            GamePref.sInstance.DaoJu多消道具++;
            IsCanSign6 = false;
        }
    }
    /// <summary>
    /// Sets DayNum to 0 and hides signed1 while showing timePre1. The next opening then goes
    /// through case 0: on the same day all seven stamps show, and on a later day the week restarts
    /// at day 1.
    /// </summary>
    public void mBtnClick签到按钮7()
    {
        if (IsCanSign7)
        {


            signed7.SetActive(true);
            signed1.SetActive(false);
            GamePref.sInstance.SignDay = System.DateTime.Now.Day;
            timePre7.transform.gameObject.SetActive(false);
            timePre1.transform.gameObject.SetActive(true);
            GamePref.sInstance.DayNum = 0;
            GetItem签到获取道具(get7, signed7.transform.localPosition);
            GamePref.sInstance.DaoJu单消道具++;
            IsCanSign7 = false;
        }
    }

    /// <summary>
    /// Shared by every day button. It plays the sign-in sound, sets IsSignIn签到图标变暗 to 1 and asks
    /// DontDestroy to refresh the main panel's sign-in button. Then it spawns the floating copy
    /// under the object named SignPanel.
    /// </summary>
    public void GetItem签到获取道具(GameObject prefab, Vector3 stampPos)
    {
        GamePool.SignIn签到();

        GamePref.sInstance.IsSignIn签到图标变暗 = 1;



        DontDestroy.Instance.MainPanelmSignIn改变签到颜色();

        GameObject itemPanel = GameObject.Find("SignPanel");
        GameObject item = Instantiate(prefab);
        daojuItem.Add(item);
        item.transform.SetParent(itemPanel.transform);
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = stampPos;
        // The copy sits 100 units right of the day's stamp at the stamp's local Y; for example, a
        // stamp at local (-200, 50) puts it at (-100, 50).
        item.transform.localPosition = new Vector3(stampPos.x + 100, item.transform.localPosition.y, item.transform.localPosition.z);



        // The world Y target is built from the local Y: a stamp at local Y 50 sends the copy to
        // world Y 0.5 + 2 = 2.5 over 2.5 s.
        item.transform.DOMoveY(stampPos.y / 100 + 2f, 2.5f);
        // The prefab must have a Text on its root and an Image on child 0; a second child's Image
        // is faded too when one exists. The 3 s fades outlast the 2.5 s Destroy, so the copy is
        // removed before they finish.
        item.transform.GetComponent<Text>().DOFade(0, 3f);
        item.transform.GetChild(0).transform.GetComponent<Image>().DOFade(0, 3f);
        if (item.transform.childCount > 1)
        {
            item.transform.GetChild(1).transform.GetComponent<Image>().DOFade(0, 3f);
        }
        Destroy(item.gameObject, 2.5f);
    }

    IEnumerator daoju(GameObject obj)
    {
        yield return new WaitForSeconds(2f);

    }
    IEnumerator UIMove()
    {

        // The 0.5 s wait matches the 0.5 s slide started in mCloseBtn, so the scene pops after the
        // panel has left.
        yield return new WaitForSeconds(0.5f);
        DDLoadLevel.PopScene(1);
    }
}
