/*
 * Loops a tutorial finger hint toward a fixed target with DOTween. Start caches the RectTransform
 * and picks one of four coroutines by the GameObject's exact name; any other name starts nothing.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// help shou zhi.
/// </summary>
public class HelpShouZhi : MonoBehaviour
{

    RectTransform pos;
    public GameObject helpxuanxian2;
    /// <summary>
    /// ismove is checked at the start of each pass, so clearing it stops the loop after the current
    /// wait; nowTime marks the first pass.
    /// </summary>
    public bool ismove = true;
    public bool nowTime = true;

    void Start()
    {
        pos = transform.GetComponent<RectTransform>();
        if (transform.name == "shouzhi手指1")
        {
            StartCoroutine(Timer());
        }
        else if (transform.name == "shouzhi手指炸弹1")
        {
            StartCoroutine(BoomTimer());
        }
        else if (transform.name == "shouzhi手指炸弹2")
        {
            StartCoroutine(BoomTimer1());
        }
        else if (transform.name == "shouzhi手指旋转")
        {
            StartCoroutine(RotateTimer());
        }
    }

    void Update()
    { 
    }

    /// <summary>
    /// The first pass waits 0.5 s and tweens over 1 s. Later passes reset the anchored position to
    /// (-199, -415), wait 1 s and tween again to the world point (0.5, 0.24, -2). Every pass
    /// yields, so the while loop never blocks a frame.
    /// </summary>
    public IEnumerator Timer()
    {
        while (ismove)
        {
            if (!nowTime)
            {
                pos.anchoredPosition = new Vector2(-199f, -415f);
                yield return new WaitForSeconds(1f);
                pos.DOMove(new Vector3(0.5f, 0.24f, -2f), 1f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
                pos.DOMove(new Vector3(0.5f, 0.24f, -2f), 1f);
                nowTime = false;
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as Timer, with the target (1.11, 1.39, -2).
    /// </summary>
    public IEnumerator BoomTimer()
    {
        while (ismove)
        {
            if (!nowTime)
            {
                pos.anchoredPosition = new Vector2(-199f, -415f);
                yield return new WaitForSeconds(1f);
                pos.DOMove(new Vector3(1.11f, 1.39f, -2f), 1f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
                pos.DOMove(new Vector3(1.11f, 1.39f, -2f), 1f);
                nowTime = false;
            }
        }
    }

    public IEnumerator BoomTimer1()
    {
        Debug.Log(1);
        // Sets helpxuanxian2's local Y to 133 at once (duration 0) before looping; the reset point
        // here is (0, -415).
        helpxuanxian2.transform.DOLocalMoveY(133f, 0);
        while (ismove)
        {
            if (!nowTime)
            {
                pos.anchoredPosition = new Vector2(0f, -415f);
                yield return new WaitForSeconds(1f);
                pos.DOMove(new Vector3(1f, 0.91f, -2f), 1f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
                pos.DOMove(new Vector3(1f, 0.91f, -2f), 1f);
                nowTime = false;
            }
        }
    }

    /// <summary>
    /// Uses DOLocalMove, so (-67.5, 502.2, -200) is in the parent's space, not in world space like
    /// the other loops.
    /// </summary>
    public IEnumerator RotateTimer()
    {
        while (ismove)
        {
            if (!nowTime)
            {
                pos.anchoredPosition = new Vector2(40f, -27.5f);
                yield return new WaitForSeconds(1f);
                pos.DOLocalMove(new Vector3(-67.5f, 502.2f, -200f), 1f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
                pos.DOLocalMove(new Vector3(-67.5f, 502.2f, -200f), 1f);
                nowTime = false;
            }
        }
    }
}
