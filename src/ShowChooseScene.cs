/*
 * Drives the mode-select panel, which slides in along X. Each mode button stores its mode number
 * (1–4) in GamePref, then loads either that mode's scene or the help scene. When help is chosen,
 * SceneName is set to the mode's scene first. The two close buttons slide the panel out to the
 * right or left and pop the scene 0.3 s later through Timer.
 */
using DG.Tweening;
using RENLAVO;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowChooseScene : MonoBehaviour
{

    private RectTransform pos;
    float moveX = 961;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {


        pos = transform.GetComponent<RectTransform>();
        pos.DOMoveX(0, 0.5f).SetEase(Ease.OutBack, 1f, 0f);
        GamePool.Kuang框进出();
        // After the 0.5 s slide-in, UIMove nudges the panel to world X 0.05 over 0.1 s.
        StartCoroutine(UIMove(0.5f, 0.05f));
    }




    public void OnClassicBtn普通按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.JOrL判断矩形六边形 = 0;
        GamePref.sInstance.GameMode游戏模式 = 1;

        // Help is shown when either flag is 0. For example, a player past the first game whose
        // Is第一次道具模式 is still 0 goes to help with SceneName "ClassicMode".
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0 || GamePref.sInstance.Is第一次道具模式 == 0)
        {
            GamePref.sInstance.SceneName = "ClassicMode";
            RENLAVO.DDLoadLevel.LoadRoot("help");
        }
        else
        {
            RENLAVO.DDLoadLevel.LoadRoot("ClassicMode");
        }
    }
    public void OnBobmBtn爆炸按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.JOrL判断矩形六边形 = 0;
        GamePref.sInstance.GameMode游戏模式 = 2;
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0 || GamePref.sInstance.HelpMode帮助模式1 == 0)
        {
            GamePref.sInstance.SceneName = "BoomScene";
            RENLAVO.DDLoadLevel.LoadRoot("help");
        }
        else
        {
            RENLAVO.DDLoadLevel.LoadRoot("BoomScene");
        }
    }
    public void OnRotateBtn旋转按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.JOrL判断矩形六边形 = 0;
        GamePref.sInstance.GameMode游戏模式 = 3;
        Debug.Log(GamePref.sInstance.IsFristGame是否第一次游戏);
        Debug.Log(GamePref.sInstance.HelpMode帮助模式2);

        // Only IsFristGame是否第一次游戏 decides help here; HelpMode帮助模式2 is just logged above.
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0)
        {
            GamePref.sInstance.SceneName = "EndLessModeXuanGuan";
            RENLAVO.DDLoadLevel.LoadRoot("help");
        }
        else
        {
            RENLAVO.DDLoadLevel.LoadRoot("EndLessModeXuanGuan");
        }
    }
    public void OnPuzzleBtn时间按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.JOrL判断矩形六边形 = 0;
        GamePref.sInstance.GameMode游戏模式 = 4;
        // The help path stores "TimeMode" as SceneName, while the direct path loads
        // "TimeModeXuanGuan".
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0 || GamePref.sInstance.Is第一次道具模式 == 0)
        {
            GamePref.sInstance.SceneName = "TimeMode";
            RENLAVO.DDLoadLevel.LoadRoot("help");
        }
        else
        {
            RENLAVO.DDLoadLevel.LoadRoot("TimeModeXuanGuan");
        }
    }


    public void OnCloseBtn关闭按钮()
    {

        GamePool.SpawnAS点击按钮声音();
        GamePool.Kuang框进出();
        // Timer pops the scene at 0.3 s, before this UIMove's 0.5 s wait ends.
        StartCoroutine(UIMove(0.5f, 0.05f));
        pos.DOMoveX(9.61f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
        MainPanelButton.is是否能点击为了避免一块按下出错 = true;
        StartCoroutine(Timer());
    }

    public void OnCloseBtn关闭按钮1()
    {
        GamePool.SpawnAS点击按钮声音();


        // Exits to the left (world X -9.61) and, unlike OnCloseBtn关闭按钮, leaves the click flag
        // unchanged.
        pos.DOMoveX(-9.61f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
        GamePool.Kuang框进出();
        StartCoroutine(Timer());

    }


    public IEnumerator Timer()
    {
        yield return new WaitForSeconds(0.3f);
        DDLoadLevel.PopScene(1);
    }
    //进出门
    public IEnumerator UIMove(float delay, float targetX)
    {

        // Waits delay seconds, then tweens world X to targetX over 0.1 s.
        yield return new WaitForSeconds(delay);
        pos.DOMoveX(targetX, 0.1f).SetEase(Ease.InOutBack, 1f, 0f);
    }

}
