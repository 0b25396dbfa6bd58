/*
 * Popup for choosing a game mode, which slides in horizontally to x=0 on the popup layer. Each
 * mode button sets GameMode游戏模式 (5 to 8) and JOrL判断矩形六边形 to 1, then loads that mode's root scene.
 * Closing slides the panel back to x=-9.61 and pops it after 0.3 s.
 */
using System.Collections;
using RENLAVO;
using DG.Tweening;
using UnityEngine;

public class LShowChooseMode : MonoBehaviour
{
    private RectTransform pos;
    void Start()
    {
        DDLayerMask.SetPopupSceneLayer(gameObject.scene);
        GamePool.Kuang框进出();
        pos = GetComponent<RectTransform>();
        pos.DOMoveX(0f, .5f).SetEase(Ease.OutBack, 1f, 0);
    }

    public void OnClassicBtn普通按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.GameMode游戏模式 = 5;
        GamePref.sInstance.JOrL判断矩形六边形 = 1;
        DDLoadLevel.LoadRoot("LClassicMode1");
    }

    public void OnBobmBtn爆炸按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.GameMode游戏模式 = 6;
        GamePref.sInstance.JOrL判断矩形六边形 = 1;
        DDLoadLevel.LoadRoot("LBoomMode");
    }

    public void OnRotateBtn旋转按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.GameMode游戏模式 = 7;
        GamePref.sInstance.JOrL判断矩形六边形 = 1;
        DDLoadLevel.LoadRoot("EndLessModeXuanGuan");
    }

    public void OnPuzzleBtn时间按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.JOrL判断矩形六边形 = 1;
        GamePref.sInstance.GameMode游戏模式 = 8;
        DDLoadLevel.LoadRoot("TimeModeXuanGuan");
    }

    public void OnCloseBtn关闭按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        pos.DOMoveX(-9.61f, .5f).SetEase(Ease.InOutBack, 1f, 0);
        GamePool.Kuang框进出();
        StartCoroutine(Timer());
        // Set right after the coroutine starts, so the main panel accepts clicks again before the
        // pop.
        MainPanelButton.is是否能点击为了避免一块按下出错 = true;
    }

    public IEnumerator Timer()
    {
        yield return new WaitForSeconds(0.3f);
        DDLoadLevel.PopScene();
    }
}
