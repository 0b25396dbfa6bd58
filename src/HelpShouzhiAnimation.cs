/*
 * Pulses the object's scale down to 0.6 and back to 1, one second each way. isanim is checked only
 * at the top of each two-second cycle, so clearing it lets the current cycle finish first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Options;

public class HelpShouzhiAnimation : MonoBehaviour
{

    public bool isanim = true;

    void Start()
    {

        StartCoroutine(anim());
    }

    IEnumerator anim()
    {
        while (isanim)
        {
            transform.DOScale(Vector3.one * 0.6f, 1);
            yield return new WaitForSeconds(1);

            transform.DOScale(Vector3.one * 1, 1);
            yield return new WaitForSeconds(1);
        }
    }


}
