/*
 * Lets a single tweener be used where a Sequence is needed, by appending it to a new DOTween
 * sequence.
 */
using UnityEngine;
using DG.Tweening;

namespace RENLAVO
{
    public static class __DDDOTweenExtension
    {
        /// <summary>
        /// 转化为序列
        /// </summary>
        public static Sequence AsSequence(this Tweener aTweener)
        { 
            Sequence aSequence = DOTween.Sequence();
            return aSequence.Append(aTweener);
        }
    }
}
