/*
 * Every frame snaps the rotation to (90, 0, 0) with a zero-length DOTween rotation, undoing any
 * turn applied since the previous frame.
 */
using DG.Tweening;
using UnityEngine;

public class LKeepItemRotate : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
        transform.DORotate(new Vector3(90, 0, 0), 0);
    }
}
