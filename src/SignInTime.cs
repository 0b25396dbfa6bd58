/*
 * Fills the text on child 0 once in Awake, based on GamePref.SignDay. After a claim today it shows
 * a countdown to the next local midnight; otherwise it shows a sign-in label. It also switches the
 * parent's child 0 on or off to match.
 */
using UnityEngine;
using System.Collections;
using System;
using RENLAVO;
using UnityEngine.UI;

public class SignInTime : MonoBehaviour
{
    private int hour;//小时
    private int minute;//分钟
    private int second;//秒
    private int secondCount = 0;//计算总秒数
    private Text timetext;
    // Use this for initialization
    void Awake()
    {

        timetext = transform.GetChild(0).GetComponent<Text>();
        if (GamePref.sInstance.SignDay == DateTime.Now.Day)//如果是今天签到的
        {
            // Time left in the day: at 22:30:15 this gives 1 h, 29 min and 45 s, or 5385 s. At
            // hh:mm:00 the seconds part is 60, which the total absorbs.
            hour = 23 - DateTime.Now.Hour;
            minute = 59 - DateTime.Now.Minute;
            second = 60 - DateTime.Now.Second;
            secondCount = hour * 3600 + minute * 60 + second;
            StartCoroutine(timer());
            transform.parent.transform.GetChild(0).gameObject.SetActive(true);
        }

        else if (GamePref.sInstance.SignDay == 0)
        {
            // When SignDay is 0, the label and the parent's child change only for the CN/TW
            // language. In the last branch the label changes only for other languages, while the
            // parent's child is hidden for all.
            if (DDLang.IsCN_OR_TW())
            {
                timetext.text = string.Format("签到");

                transform.parent.transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        else
        {

            if (!DDLang.IsCN_OR_TW())
            {
                timetext.text = string.Format("Sign in");

            }
            transform.parent.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    void Start()
    {
       
    }
 

    void Update()
    {

    }

    IEnumerator timer()
    {

        // The count drops before it is shown, so 5385 first displays 01:29:44. The loop stops
        // after showing 00:00:00 and the text is not refreshed again.
        while (secondCount > 0)
        {
            secondCount--;
            timetext.text = string.Format("<color=#add8e6ff>{0}:{1}:{2}</color>", (secondCount / 3600).ToString("00"), ((secondCount % 3600) / (60)).ToString("00"), ((secondCount % 3600) % 60).ToString("00"));
            yield return new WaitForSeconds(1f);
        }
    }
}
