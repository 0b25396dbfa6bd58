/*
 * Loops a DOTween sequence that moves target to y=100 over 10 seconds, restarting from the start
 * forever.
 */
using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;
    // Use this for initialization
    void Start()
    {
        Sequence s = DOTween.Sequence();
        s.Append(target.DOMoveY(100, 10));
        s.SetLoops(-1, LoopType.Restart);
    }
}
