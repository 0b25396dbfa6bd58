/*
 * Drives one board cell's look. Start caches the cell's Image, its starting colour and its first
 * child's Image, and later calls rely on these. ChangeSlotColor darkens the cell when its name is
 * in the given list and otherwise restores the cached colour. The glow methods show or hide the
 * first child and run or stop a looping fade on it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class LSetShadow : MonoBehaviour {
    private RectTransform pos;
    private Image shadow;
    float a, b;
    string pName;
    int aName,aX,aY;
    Color chushicolor;
    private Image wfgImg;
    private Coroutine wfgRoutine;
	// Use this for initialization
	void Start () {
        pos = transform.GetComponent<RectTransform>();
        shadow = transform.GetComponent<Image>();
        chushicolor = shadow.color;
        pName = transform.name;
        // Slot names are "slot" followed by an index, so dropping four characters leaves the
        // index; e.g. "slot53" gives row 53 / 25 = 2 and column 53 % 25 = 3.
        aName = int.Parse(pName.Remove(0, 4));
        aX = aName / 25;
        aY = aName % 25;
        wfgImg = transform.GetChild(0).transform.GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {

	}
    public void ChangeSlotColor(string[] nameArray) {
        bool ischanged = false;
        for (int i = 0; i < nameArray.Length; i++) {
            if (transform.name == nameArray[i]) {
                ischanged = true;
            }
        }
        if (ischanged) {
            shadow.color = new Color(0/255f,0/255f,0/255f,50/255f);
        }
        else
        {
            shadow.color = chushicolor;
        }
    }

    public void ColorChange()
    {
            shadow.color = chushicolor;
    }

    public void waifaguang时间外发光()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        // Stopping any running pulse first keeps a single fade loop alive when the glow is
        // requested repeatedly.
        if (wfgRoutine != null)
        {
            StopCoroutine(wfgRoutine);
        }
        wfgRoutine = StartCoroutine(wfgTimer());

    }
    public void Closewaifaguang关闭外发光() {

        transform.GetChild(0).gameObject.SetActive(false);
        if (wfgRoutine != null)
        {
            StopCoroutine(wfgRoutine);
            wfgRoutine = null;
        }
    }

    IEnumerator wfgTimer()
    {
        bool iswfg = true;
        // Loops until Closewaifaguang stops the stored coroutine; each pass fades up over 1 s,
        // then down to 0.3 over 1 s.
        while (iswfg)
        {
            wfgImg.DOFade(1, 1);
            yield return new WaitForSeconds(1);
            wfgImg.DOFade(0.3f, 1);
            yield return new WaitForSeconds(1);
        }
    }
}
