/*
 * Grows the object to 1.5 times scale over 0.3 s, then moves it to the Time object's position over
 * 0.7 s.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class TimePrefab : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(ScaleTime());
    }

    void Update()
    {

    }
    IEnumerator ScaleTime()
    {
        transform.DOScale(Vector3.one * 1.5f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        transform.DOMove(GameObject.Find("Time").transform.position, 0.7f);
    }
}
