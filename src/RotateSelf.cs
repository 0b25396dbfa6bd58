/*
 * Makes the object swing about its Y axis between -10 and 10 degrees, three seconds each way, half
 * a second after Start. mRotateSelf123 halts the swing and snaps the rotation to zero, and
 * mRotateSelf456 starts it again.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class RotateSelf : MonoBehaviour
{
    public float rotationSpeedX;
    public float rotationSpeedZ;
    public float rotationSpeedY = 90;
    /// <summary>
    /// Handle to the running swing coroutine, so it can be stopped before a new one starts.
    /// </summary>
    private Coroutine rotateRoutine;
    // Start is called before the first frame update
    void Start()
    {
        rotateRoutine = StartCoroutine(mRotate());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void mRotateSelf123()
    {
        if (rotateRoutine != null)
        {
            StopCoroutine(rotateRoutine);
            rotateRoutine = null;
        }
        // Kills any rotation tween still in progress, so it cannot pull the object away from the
        // zero rotation set next.
        transform.DOKill();
        transform.DORotate(new Vector3(0, 0, 0), 0);
    }

    public void mRotateSelf456()
    {
        // Stops the old coroutine first, so two loops never issue tweens at once.
        if (rotateRoutine != null) StopCoroutine(rotateRoutine);
        rotateRoutine = StartCoroutine(mRotate());
    }

    IEnumerator mRotate()
    {
        yield return new WaitForSeconds(.5f);
        // The Animator is removed before the tween loop begins.
        Destroy(transform.GetComponent<Animator>());
        while (true)
        {
            transform.DORotate(new Vector3(0, -10, 0), 3);
            yield return new WaitForSeconds(3);
            transform.DORotate(new Vector3(0, 10, 0), 3);
            yield return new WaitForSeconds(3);
        }
    }
}
