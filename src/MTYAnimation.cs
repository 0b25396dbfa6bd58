/*
 * Plays the owl mascot's Animator loops, choosing a routine by the object's name. jishiowl flies
 * out and then hops, signowl and shopowl alternate idle and jump with shopowl also turning, and
 * GOowl starts after a delay set by bgTime. Each routine is an endless coroutine that cross-fades
 * named states over 0.2 s and ends only when the object is deactivated or destroyed. Any other
 * name leaves the Animator in its default state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MTYAnimation : MonoBehaviour
{

    Animator anim;
    Vector3 pos;
    public float bgTime;
    void Start()
    {
        anim = transform.GetComponent<Animator>();
        pos = transform.localPosition;
        switch (transform.name)
        {
            case "jishiowl":
                anim.Play("Owl_Skeleton|Owl_Jump_Complete");
                StartCoroutine(animTimerDuigou());
                break;
            case "signowl":
                anim.Play("Owl_Skeleton|Owl_Jump_Complete");
                StartCoroutine(animTimerSign());
                break;
            case "shopowl":
                anim.Play("Owl_Skeleton|Owl_Jump_Complete");
                StartCoroutine(animTimerShop());
                break;
            case "GOowl":
                StartCoroutine(animTimerGameOver());
                break;
        }
    }

    IEnumerator animTimerSign()
    {
        bool isAnim = true;
        while (isAnim)
        {
            anim.CrossFade("Owl_Skeleton|Owl_Idle", 0.2f);
            yield return new WaitForSeconds(4f);
            anim.CrossFade("Owl_Skeleton|Owl_Jump_Complete", 0.2f);
            yield return new WaitForSeconds(1f);
        }
    }

    IEnumerator animTimerShop()
    {
        bool isAnim = true;
        // rot is -540 whenever the turn is issued and is put back to -180 at the end of each pass,
        // so every pass targets the same y angle.
        int rot = -180;
        while (isAnim)
        {
            rot -= 360;
            anim.CrossFade("Owl_Skeleton|Owl_Idle", 0.2f);
            yield return new WaitForSeconds(3f);

            transform.DORotate(new Vector3(0, rot, 0), 1f);
            yield return new WaitForSeconds(1f);

            anim.CrossFade("Owl_Skeleton|Owl_Jump_Complete", 0.2f);
            rot += 360;
            yield return new WaitForSeconds(1f);

        }
    }

    IEnumerator animTimerDuigou()
    {
        bool isAnim = true;
        // SetParent keeps the world position, so the local Y target of 265 below is measured in
        // the grandparent's space.
        anim.transform.SetParent(transform.parent.parent);
        anim.CrossFade("Owl_Skeleton|Owl_Fly", 0.2f);

        yield return new WaitForSeconds(0.2f);
        // Starts 0.2 s into the fly cross-fade and lasts one second, matching the wait that
        // follows.
        transform.DOLocalMoveY(265f, 1, false);

        yield return new WaitForSeconds(1f);

        while (isAnim)
        {
            anim.CrossFade("Owl_Skeleton|Owl_Idle", 0.2f);
            yield return new WaitForSeconds(0.5f);

            anim.CrossFade("Owl_Skeleton|Owl_Jump_Complete", 0.2f);

            yield return new WaitForSeconds(1f);
        }
    }

    IEnumerator animTimerGameOver()
    {
        yield return new WaitForSeconds(0.1f);
        // The total delay is 0.1 s plus bgTime, which is set in the inspector.
        yield return new WaitForSeconds(bgTime);

        bool isAnim = true;
        anim.Play("Owl_Skeleton|Owl_Jump_Complete");
        yield return new WaitForSeconds(1f);

        // Each three-second cycle is one second of idle followed by two seconds of falling.
        while (isAnim)
        {

            anim.CrossFade("Owl_Skeleton|Owl_Idle", 0.2f);
            yield return new WaitForSeconds(1f);
            anim.CrossFade("Owl_Skeleton|Owl_Fall", 0.2f);

            yield return new WaitForSeconds(2f);
        }
    }
}
