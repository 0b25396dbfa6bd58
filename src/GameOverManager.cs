/*
 * Shows the end-of-round score and records the level result in the shared GamePref instance. Awake
 * reads the mode once: modes 3 and 4 show the go panel and currentScore, modes 7 and 8 show the
 * Lgo panel and LcurrentScore, and modes 4 and 8 also raise a pass flag. The rest are button
 * handlers for sound, sharing, more apps, help and shop, plus a 0-key shortcut that pops a scene.
 */
using RENLAVO;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// game over manager.
/// </summary>
public class GameOverManager : MonoBehaviour
{
    // 经典/时间模式 分数
    public GameObject go;
    // 粘连模式 分数
    public GameObject Lgo;
    public Text currentScore;
    public Text LcurrentScore;
    public GameObject btnOn;
    public GameObject btnOff;

    bool mIsPlayAudio = true; 

    private void Awake()
    {

        // Mode 4 writes GG过关 and mode 8 writes LGG过关, and only while that flag is still 0, so an
        // earlier rating of 2 is kept. Modes other than 3, 4, 7 and 8 leave both panels untouched.
        if (GamePref.sInstance.GameMode游戏模式 == 4)
        {
            if (GamePref.sInstance.GG过关 == 0 && GamePref.sInstance.CurrentScore当前分数 >= GamePref.sInstance.TargetScore目标分)
            {
                GamePref.sInstance.GG过关 = 1;
            }
            currentScore.text = GamePref.sInstance.CurrentScore当前分数.ToString();
            go.SetActive(true);
            Lgo.SetActive(false);
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 8)
        {
            if (GamePref.sInstance.LGG过关 == 0 && GamePref.sInstance.CurrentScore当前分数 >= GamePref.sInstance.TargetScore目标分)
            {
                GamePref.sInstance.LGG过关 = 1;
            }
            LcurrentScore.text = GamePref.sInstance.CurrentScore当前分数.ToString();
            go.SetActive(false);
            Lgo.SetActive(true);
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 3)
        {
            go.SetActive(true);
            Lgo.SetActive(false);
            currentScore.text = GamePref.sInstance.CurrentScore当前分数.ToString();
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 7)
        {
            go.SetActive(false);
            Lgo.SetActive(true);
            LcurrentScore.text = GamePref.sInstance.CurrentScore当前分数.ToString();
        }
    }
    /// <summary>
    /// Waits one second, then shows the go panel and hides Lgo; timer2 does the reverse.
    /// </summary>
    IEnumerator timer1()
    {
        yield return new WaitForSeconds(1.0f);
        go.SetActive(true);
        Lgo.SetActive(false);
    }
    IEnumerator timer2()
    {
        yield return new WaitForSeconds(1.0f);
        go.SetActive(false);
        Lgo.SetActive(true);
    }

    void Start()
    {
    }

    //判断胜负
    private void m判断输赢()
    {
        // Rates the score in three bands against the target: below it gives 0 and the fail sound,
        // up to 29 above gives 1, and 30 or more above gives 2. For a target of 100, a score of
        // 120 gives 1 and 130 gives 2. The score text is refreshed only on failure.
        if (GamePref.sInstance.CurrentScore当前分数 < GamePref.sInstance.TargetScore目标分)
        {
            GamePref.sInstance.GG过关 = 0;
            GamePool.SpawnAS失败声音();
            currentScore.text = GamePref.sInstance.CurrentScore当前分数.ToString();
        }
        else if (GamePref.sInstance.CurrentScore当前分数 < GamePref.sInstance.TargetScore目标分 + 30)
        {
            GamePref.sInstance.GG过关 = 1;
            GamePool.SpawnAS过关声音();
        }
        else if (GamePref.sInstance.CurrentScore当前分数 >= GamePref.sInstance.TargetScore目标分 + 30)
        {

            GamePref.sInstance.GG过关 = 2;
            GamePool.SpawnAS过关声音();
        }
    }

    /// <summary>
    /// Uses the same three bands for LGG过关, and on failure clears GG过关 as well.
    /// </summary>
    private void mL判断输赢()
    {
        if (GamePref.sInstance.CurrentScore当前分数 < GamePref.sInstance.TargetScore目标分)
        {
            GamePref.sInstance.LGG过关 = 0;
            GamePref.sInstance.GG过关 = 0;
            GamePool.SpawnAS失败声音();
            LcurrentScore.text = GamePref.sInstance.CurrentScore当前分数.ToString();
        }
        else if (GamePref.sInstance.CurrentScore当前分数 < GamePref.sInstance.TargetScore目标分 + 30)
        {
            GamePref.sInstance.LGG过关 = 1;
            GamePool.SpawnAS过关声音();
        }
        else if (GamePref.sInstance.CurrentScore当前分数 >= GamePref.sInstance.TargetScore目标分 + 30)
        {
            GamePref.sInstance.LGG过关 = 2;
            GamePool.SpawnAS过关声音();
        }
    }

    public void mMusicOn音乐按钮开()
    {
        // The flag is flipped, not set, so the On and Off handlers keep it matching the shown
        // button only when they are pressed in turn.
        mIsPlayAudio = !mIsPlayAudio;
        btnOff.SetActive(false);
        btnOn.SetActive(true);
        DDPool.SetAudioEnabled(mIsPlayAudio);
        DDPool.SetMusicEnabled(mIsPlayAudio);
        GamePool.SpawnASBackgroundMusic背景声音();
    }

    public void mMusicOff音乐按钮关()
    {
        mIsPlayAudio = !mIsPlayAudio;
        btnOn.SetActive(false);
        btnOff.SetActive(true);
        DDPool.SetAudioEnabled(mIsPlayAudio);
        DDPool.SetMusicEnabled(mIsPlayAudio);
    }

    public void mfenxiang分享按钮()
    {
        DDShare.DoShareNative(null);
    }

    public void mAppStore应用商店()
    {
        DDMoreApps.Open();
    }

    public void mHelp帮助按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        // Mode 9 tells Help's scene that it was opened from this button, which changes Help's
        // waits and the scene Help loads afterwards.
        GamePref.sInstance.GameMode游戏模式 = 9;
        DDLoadLevel.LoadRoot("help");
    }

    public void mShopBtn商店按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        DDLoadLevel.PushScene("shop");
    }

    void Update()
    {
        // Pressing the 0 key calls PopScene with a count of 1.
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            DDLoadLevel.PopScene(1);
        }
    }
}
