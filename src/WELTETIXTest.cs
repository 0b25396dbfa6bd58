/*
 * Scratch component that, on Start, exercises a lambda Action and a lambda Func through DDLog and
 * schedules a delayed log with DelayCall. The file also declares GameLayerMaskType, which numbers
 * UI layers from loading at 1 up to SELFAD at 18.
 */
using System;
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 专门建立给Dev用的测试类，或临时借用的类。不限定类型。
/// </summary>
public class WELTETIXTest : MonoBehaviour
{
    private static Action<int> pk;
    private static Func<int, double> pl;
    private static Action pm;
    void Start()
    {
        RunSamples();
    }

    private void RunSamples()
    {
        Action<int> logPlusHundred = (int value) => {
            DDLog.Log(value+100);
        };

        Func<int, double> twice = (int value) =>{
            return value * 2.0;
        };
        // Logs 130, then 160; the next two lines log 600 and 800 as doubles, because twice
        // multiplies by 2.0.
        logPlusHundred(30);
        logPlusHundred(60);
        DDLog.Log(twice(300));
        DDLog.Log1(twice(400));

        this.DelayCall(1, () => {
            RENLAVO.DDLog.Log("JJ");
        });
    }
    private void doa(int a, int b)
    {

    }
    void Update()
    {

    }

}

public enum GameLayerMaskType
{
    loading = 1,//加载界面
    main = 2,//主界面
    signin = 3,//签到界面
    shop = 4,//商店界面
    level = 5,//选关界面
    game = 6,//游戏界面
    pause = 7,//游戏暂停界面
    temp = 8,

    POPUP1 = 9,//弹出UI1
    POPUP2 = 10,//弹出UI2
    POPUP3 = 11,//弹出UI3
    POPUP4 = 12,//弹出UI4
    POPUP5 = 13,//弹出UI5
    POPUP6 = 14,//弹出UI6
    POPUP7 = 15,//弹出UI7
    POPUP8 = 16,//弹出UI8
    POPUP9 = 17,//弹出UI9

    SELFAD = 18//自己的广告界面
}
