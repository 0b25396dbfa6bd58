/*
 * Runs the end-of-game score panel for the score modes. On Start it shows the best score for the
 * current GameMode游戏模式 and this run's score. When the two are equal, it plays a three-burst
 * firework sequence and delays the panel's slide-in. The other handlers slide the panel away and
 * then reload, return to main, pop back after a rewarded ad, toggle sound, share, or open the
 * shop, store page or help. pos is set only inside Start's condition, and every slide handler uses
 * it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using RENLAVO;
using System;
using UnityEngine.UI;

public class GameOverClassic : MonoBehaviour 
{
    static GameOverClassic _instance;
    RectTransform pos;
    /// <summary>
    /// The on/off handlers flip this value rather than set it, so they rely on the two buttons
    /// alternating. Start sets it false when music is stored as off.
    /// </summary>
    bool mIsPlayAudio = true;

    public GameObject btnOn;
    public GameObject btnOff;

    public Text highText;
    public Text currentText;
    public Text adText;
    public GameObject[] lizi;
    public GameObject lz;
    public Text bestScore;
    public GameObject lz1;
    public GameObject lz2;
    public Image bg;
    public float bgTime = 0;
    public GameObject mty;
    public static GameOverClassic Instance
    {
        get
        {
            if (_instance == null)
            {
                // The component is looked up on the scene object named "bgPanel".
                _instance = GameObject.Find("bgPanel").GetComponent<GameOverClassic>();
            }
            return _instance;
        }  
    }
    void Start()
    {
        // && binds tighter than ||, so this runs when it is neither the first game nor help mode,
        // or whenever the board is hexagonal.
        if (GamePref.sInstance.IsFristGame是否第一次游戏 != 0&&GamePref.sInstance.Is是否是帮助模式!=1 || GamePref.sInstance.JOrL判断矩形六边形 == 1)
        {
            Debug.Log(123);
            pos = GetComponent<RectTransform>();
            bg.DOFade(0.8f, 0.5f);
            ScoreText();
            // Equal values mean the best score ScoreText just showed matches this run's score. The
            // record branch then uses a 2 s delay that leaves time for the fireworks, against 0.5
            // s otherwise.
            if (GamePref.sInstance.CurrentScore当前分数 == Int32.Parse(highText.text))
            {
                mty.transform.GetComponent<MTYAnimation>().bgTime = 2;
                bestScore.gameObject.SetActive(true);
                bestScore.text = GamePref.sInstance.CurrentScore当前分数.ToString();
                StartCoroutine(ActivePar());
                Destroy(lz.gameObject,1.5f);
                StartCoroutine(Movetimer(2f));
            }
            else
            {
                mty.transform.GetComponent<MTYAnimation>().bgTime = 0.5f;
                StartCoroutine(Movetimer(0.5f));
            }
            // A stored value of 1 shows the on button and keeps mIsPlayAudio true.
            if (GamePref.sInstance.MusicOff音乐开关 == 1)
            {
                btnOff.SetActive(false);
                btnOn.SetActive(true);
            }
            else
            {
                btnOff.SetActive(true);
                btnOn.SetActive(false);
                mIsPlayAudio = false;
            }
        }
    }
    private IEnumerator Movetimer(float tm)
    {
        yield return new WaitForSeconds(tm);
        pos.DOMoveY(0, 0.5f).SetEase(Ease.InOutBack, 1, 0);  
        bg.transform.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// Three rises and bursts 0.5 s apart. lz1 and lz2 are destroyed 1.5 s after they are
    /// activated, and Start destroys lz.
    /// </summary>
    private IEnumerator ActivePar()
    {
        ScoreText();
        GamePool.YanHua烟花上升();
  
            lz.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GamePool.YanHua烟花爆炸();
        GamePool.YanHua烟花上升();
        lz1.gameObject.SetActive(true);
        Destroy(lz1.gameObject, 1.5f);
        yield return new WaitForSeconds(0.5f);
        GamePool.YanHua烟花爆炸();
        GamePool.YanHua烟花上升();
        lz2.gameObject.SetActive(true);
        Destroy(lz2.gameObject, 1.5f);
        yield return new WaitForSeconds(0.5f);
        GamePool.YanHua烟花爆炸();
    }
    public void ScoreText()
    {
        // Modes 1–4 read the rectangular-board best scores and 5–8 the L-prefixed ones. Any other
        // mode leaves highText unchanged.
        switch (GamePref.sInstance.GameMode游戏模式)
        {
            case 1://古典模式
                highText.text = GamePref.sInstance.BestScore.ToString();
                break;
            case 2://爆炸模式
                highText.text = GamePref.sInstance.HighScoreBoom爆炸模式最高分.ToString();
                break;
            case 3://旋转模式
                highText.text = GamePref.sInstance.HighScoreRotate旋转模式最高分.ToString();
                break;
            case 4://时间模式
                highText.text = GamePref.sInstance.HighScoreTime时间模式最高分.ToString();
                break;
            case 5://古典模式
                highText.text = GamePref.sInstance.LHighScoreClassic古典模式最高分.ToString();
                break;
            case 6://爆炸模式
                highText.text = GamePref.sInstance.LHighScoreBoom爆炸模式最高分.ToString();
                break;
            case 7://旋转模式
                highText.text = GamePref.sInstance.LHighScoreRotate旋转模式最高分.ToString();
                break;
            case 8://时间模式
                highText.text = GamePref.sInstance.LHighScoreTime时间模式最高分.ToString();
                break;
            default:
                break;
        }
        currentText.text = GamePref.sInstance.CurrentScore当前分数.ToString();
    }

    IEnumerator mLizi() 
    {
        bool ismove = true;
        // Nothing inside this loop clears ismove, so it spawns every 1.3 s until the coroutine
        // stops. Each effect is one of the first three lizi entries, placed at a random X from
        // −200 to 99, and destroyed after 6 s.
        while (ismove)
        {
            GameObject go = Instantiate(lizi[UnityEngine.Random.Range(0,3)]);
            go.transform.SetParent(this.transform.parent);
            go.ddexSetLayer把父Layer赋给本对象及其子孙();
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(UnityEngine.Random.Range(-200,100), -1095, -100);
            Destroy(go.gameObject, 6f);
            yield return new WaitForSeconds(1.3f);
        }
    }
    public void mAgainGame重新游戏()
    {
        GamePool.SpawnAS点击按钮声音();
        pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1, 0);
        StartCoroutine(Timer());
    }
    public void m返回游戏界面()
    {
        GamePool.SpawnAS点击按钮声音();
        if (RENLAVO.DDAd.sInstance.RewardAdIsReady())
        {
            RENLAVO.DDAd.sInstance.RewardAdShow(delegate (bool aSuccess)
            {
                // A successful ad grants a multi-clear item with its animation through
                // DontDestroy, re-enables drag, and pops back to the game.
                if (!aSuccess) return;
                DontDestroy.Instance.IsLookAd是否看广告();
                GamePref.sInstance.DaoJu多消道具 += 1;
                GamePref.sInstance.GameOverLookAd游戏结束看广告 = 1;
                GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
                DDLoadLevel.PopScene(1);
            });
        }
    }
    IEnumerator AdLook()
    {
        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Waits 5 s, then slides the panel up and pops the scene.
    /// </summary>
    IEnumerator timer()
    {
        yield return new WaitForSeconds(5f);
        pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1, 0);
        DDLoadLevel.PopScene(1);
    }
    public void m下一关()
    {
        pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1, 0);
        StartCoroutine(Timer());
    }

    public void mMusicOn音乐按钮开()
    {
        GamePool.SpawnAS点击按钮声音();
        mIsPlayAudio = !mIsPlayAudio;
        btnOff.SetActive(false);
        btnOn.SetActive(true);
        DDPool.SetAudioEnabled(mIsPlayAudio);
        DDPool.SetMusicEnabled(mIsPlayAudio);
        // Only the on handler restarts the background music after re-enabling sound.
        GamePool.Game背景音();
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
        GamePool.SpawnAS点击按钮声音();
        RENLAVO.DDShare.DoShareNative(null);
    }
    public void mAppStore应用商店()
    {
        GamePool.SpawnAS点击按钮声音();
        RENLAVO.DDMoreApps.Open();
    }

    public IEnumerator Timer()
    {
        yield return new WaitForSeconds(0.3f);
        DDLoadLevel.LoadRoot(GamePref.sInstance.SceneName);
    }
    public IEnumerator UIMove()
    {
        yield return new WaitForSeconds(0.3f);
        DDLoadLevel.LoadRoot("main");
    }
    public void CloseBtn()
    {
        GamePool.SpawnAS点击按钮声音();
        pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1, 0);
        StartCoroutine(UIMove());
        GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
    }
    public void mShopBtn商店按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        DDLoadLevel.PushScene("shop");
    }

    public void mHelp帮助按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        // Mode 9 is set before the help scene loads.
        GamePref.sInstance.GameMode游戏模式= 9;
        DDLoadLevel.LoadRoot("help");
    }

    void Update()
    {
    }
}
