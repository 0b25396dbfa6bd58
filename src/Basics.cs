using DG.Tweening;
using UnityEngine;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    void Start()
    {
        // Sets custom settings (not required: this is just to show it)
        DOTween.Init(true, true, LogBehaviour.ErrorsOnly);

        /***
         在指定的时间内移动 cubeA 到 2，1secs.
        使用 SetRelative 方法让最后位置变成 起始位置+2. 才能在循环里面才能位置是起始位置+2，否则第二次循环位置就是cubeA.position+2 就不对
        使用 SetLoops 方法指定循环次数为 1， 2 表示循环1次，-1 表示无限循环，LoopType.Yoyo(往返)  LoopType.Restart(从起始位置0开始到1)， LoopType.Incremental(叠加渐进)
         */
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(1, LoopType.Yoyo);

        // Same relative move for cubeB, done with a generic getter/setter tween
        DOTween.To(
                () => cubeB.position, // getter
                x => cubeB.position = x, // setter
                new Vector3(-2, 2, 0), 1
            )
            .SetRelative().SetLoops(1, LoopType.Yoyo);
    }

}
