/*
 * Timed pickup that counts down once per Times call. At ten or fewer it starts a pulsing fade a
 * single time, and at zero it writes 1 into its parent slot's grid cell and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class LTimeItem : MonoBehaviour {
    int time = 30;
    string pName = string.Empty;
    int slotIndex, aX,aY;
    bool onlyOne;

    public void Times() {
        time--;
        if (time <=0)
        {
            pName = transform.parent.name;
            // The parent slot's name gives the cell, e.g. "slot30" → row 1, column 5.
            slotIndex = int.Parse(pName.Remove(0, 4));
            aX = slotIndex / 25;
            aY = slotIndex % 25;
            LSetArray.Instance.dAarray[aX, aY] = 1;
            Destroy(gameObject);
        }
        else if (time <= 10&&!onlyOne) {
            StartCoroutine(showandhide());
            onlyOne = true;
        }
    }

    IEnumerator showandhide() {
        bool isshow = true;
        while (isshow) {
            transform.GetComponent<Image>().DOFade(0.3f, 1);
            yield return new WaitForSeconds(1);
            transform.GetComponent<Image>().DOFade(1, 1);
            yield return new WaitForSeconds(1);
        }
    }
}
