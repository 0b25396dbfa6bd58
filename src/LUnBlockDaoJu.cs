/*
 * Reacts when a collider tagged "daoju" enters a board piece. It reads the cell from the parent
 * slot's name, writes 0 to that cell in the grid array, and switches children to show an effect
 * chosen by tag or, failing that, by child count. The piece is then destroyed after a delay.
 * Pieces tagged "time" instead fly to the Time label and credit extra time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class LUnBlockDaoJu : MonoBehaviour
{
    string pName = string.Empty;
    int aName, aX, aY;
    public void OnTriggerEnter(Collider other)
    {
        pName = transform.parent.name;
        // Parsing runs before the tag check, so any trigger needs a parent named "slot" plus a
        // number, e.g. "slot77" → row 3, column 2.
        aName = int.Parse(pName.Remove(0, 4));
        aX = aName / 25;
        aY = aName % 25;
        if (other.tag == "daoju")
        {
            GamePool.Kuang棋子消();
            if (transform.tag == "block")
            {
                transform.parent.transform.GetChild(1).gameObject.SetActive(true);
                transform.parent.transform.GetChild(2).gameObject.SetActive(false);
                transform.gameObject.SetActive(false);
                LSetArray.Instance.dAarray[aX, aY] = 0;
                // This branch swaps the parent's second and third children and destroys the parent
                // after 1.9 s, rather than this object.
                Destroy(transform.parent.gameObject, 1.9f);
            }
            else if (transform.tag == "time")
            {
                StartCoroutine(ScaleTime());
                // Time is credited at once, while the fly animation plays and the object is
                // removed after one second.
                LSetArray.Instance.TimeModeAddTime();
                LSetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(gameObject, 1);
            }
            else if (transform.tag == "item1")
            {
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(true);
                LSetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(gameObject, 2);
            }
            else if (transform.tag == "boom")
            {
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(5).gameObject.SetActive(false);
                transform.GetChild(8).gameObject.SetActive(false);
                transform.GetChild(9).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
                LSetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(gameObject, 2);
            }
            else if (transform.tag == "ublock")
            {
                // With more than two children the second child shows the effect; otherwise both
                // shown children are hidden.
                if (transform.childCount > 2)
                {
                    transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(2).gameObject.SetActive(false);
                }
                else
                {
                    transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetChild(1).gameObject.SetActive(false);
                }
                LSetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(gameObject, 2);
            }
            else if (transform.tag == "block1")
            {
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(false);
                LSetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(gameObject, 2);
            }
            else if (transform.childCount == 3)
            {
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(2).gameObject.SetActive(false);
                LSetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(gameObject, 2);
            }
            else if (transform.childCount > 2)
            {
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(5).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
                LSetArray.Instance.dAarray[aX, aY] = 0;
                Destroy(gameObject, 2);
            }
        }
    }

    IEnumerator ScaleTime()
    {
        GameObject go = GameObject.Find("Time");
        transform.DOScale(Vector3.one * 1.5f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        // Starts after the 0.3 s grow and moves linearly over 0.7 s to just below the Time label,
        // at z −15.
        transform.DOMove(new Vector3(go.transform.position.x, go.transform.position.y - 0.2265f, -15f), 0.7f).SetEase(Ease.Linear);
    }
    
}
