/*
 * Controls one board slot's look. Its Image turns grey when its name is in a given list and white
 * otherwise. Its first child is a glow whose alpha pulses while shown, and a second child can be
 * removed. Start parses grid coordinates from the name and caches the Images, so the other methods
 * rely on Start having run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using RENLAVO;

public class SetShdow : MonoBehaviour
{
    RectTransform pos;

    Image shadow;

    float a;
    float b;

    string pName;

    int aName;

    int aX;
    int aY;
    Color chushicolor;

    Image wfgImg;

    Coroutine wfgCoroutine;

    // Use this for initialization
    void Start()
    {
        pos = transform.GetComponent<RectTransform>();

        shadow = transform.GetComponent<Image>();

        chushicolor = new Color(1, 1, 1, 1f);

        pName = transform.name;
        // Drops the first four characters and reads the rest as a number: the tens digit becomes
        // aX and the units digit aY. A four-character prefix followed by 37 gives aX 3, aY 7. A
        // shorter name or a non-numeric rest throws.
        aName = int.Parse(pName.Remove(0, 4));

        aX = aName / 10;
        aY = aName % 10;

        wfgImg = transform.GetChild(0).transform.GetComponent<Image>();


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeSlotColor(string[] nameArray)
    {
        bool isThere = false;
        for (int i = 0; i < nameArray.Length; i++)
        {
            if (transform.name == nameArray[i])
            {
                isThere = true;
            }
        }
        if (isThere)
        {
            // 107/255 is a grey of about 0.42, at 0.6 alpha.
            shadow.color = new Color(107f / 255f, 107f / 255f, 107f / 255f, 0.6f);
        }
        else
        {
            shadow.color = chushicolor;
        }

    }

    public void ColorChange()
    {
        if (gameObject != null)
        {
            shadow.color = chushicolor;
        }
    }

    public void DesDuoYuItem()
    {
        // Only the second child is removed; later children are kept.
        if (transform.childCount > 1 && transform.GetChild(1) != null)
        {
            Destroy(transform.GetChild(1).gameObject);
        }
    }

    //棋子检测外发光
    public void waifaguang时间外发光()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        // Stopping the previous loop first keeps a single pulse running when the glow is requested
        // twice in a row.
        if (wfgCoroutine != null)
        {
            StopCoroutine(wfgCoroutine);
        }
        wfgCoroutine = StartCoroutine(wfgTimer());
    }

    public void Closewaifaguang关闭外发光()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        if (wfgCoroutine != null)
        {
            StopCoroutine(wfgCoroutine);
            wfgCoroutine = null;
        }
    }

    //外发光外边框动画计时器
    IEnumerator wfgTimer()
    {
        // Runs until the coroutine is stopped from outside. Alpha goes to 1 over one second, then
        // to 0.3 over the next, giving a two-second cycle.
        bool iswfg = true;

        while (iswfg)
        {
            wfgImg.DOFade(1f, 1f);
            yield return new WaitForSeconds(1);
            wfgImg.DOFade(0.3f, 1f);
            yield return new WaitForSeconds(1);
        }


    }

}
