/*
 * Counts down a placed time item on each Times call, starting from 30. At 10 or fewer it starts an
 * endless fade blink. At 0 it sets its cell back to dAarray state 1 and destroys itself.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimePre : MonoBehaviour
{
    int time = 30;
    int slotIndex;
    int aX;
    int aY;
    private string pName = string.Empty;
    private bool onlyOne;
    public void Times()
    {

        time--;
        if (time <= 0)
        {
            pName = transform.parent.name;
            slotIndex = int.Parse(pName.Remove(0, 4));
            // Ten cells per row here, so slot57 gives row 5, column 7.
            aX = slotIndex / 10;
            aY = slotIndex % 10;
            SetArray.Instance.dAarray[aX, aY] = 1;
            Destroy(gameObject);
        }
        else if (time <= 10)
        {
            if (!onlyOne)
            {
                StartCoroutine(showandhide());
                onlyOne = true;
            }

        }

    }
    IEnumerator showandhide()
    {
        bool isshow = true;
        while (isshow)
        {
            this.transform.GetComponent<Image>().DOFade(0.3f, 1f);
            yield return new WaitForSeconds(1f);
            this.transform.GetComponent<Image>().DOFade(1f, 1f);
            yield return new WaitForSeconds(1f);
        }
    }
}
