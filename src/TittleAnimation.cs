/*
 * After 0.1 s, moves the object 5 units up and bounces it back down to its start Y over 0.75 s,
 * while scaling it to 1.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class TittleAnimation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(showTittle());
    }

    IEnumerator showTittle()
    {
        yield return new WaitForSeconds(0.1f);

        Vector3 pos = transform.position;
        // A zero-duration tween applies the upward offset at once.
        transform.DOMoveY(pos.y + 5f, 0);
        transform.DOMoveY(pos.y, 0.75f).SetEase(Ease.OutBounce);
        transform.DOScale(Vector3.one, 0.75f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
