/*
 * Runs the in-game tutorial overlay and then sends the player on to the chosen mode's scene. Start
 * picks a lesson from shared GamePref flags: a row hint on first launch or when the lesson was
 * already seen, or a bomb, rotate or item lesson the first time modes 2/6, 3/7 or 1/4/5/8 are
 * played. Button handlers such as m改变棋盘, the Click methods and the bomb and rotate finger methods
 * advance the lesson. They show and hide hint objects and write cells of SetArray's dAarray and
 * CAarray grids. Timer1 and rotateChangTimer end the lesson by setting the seen flags and loading
 * a scene through DDLoadLevel.LoadRoot.
 */
using RENLAVO;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// help.
/// </summary>
public class Help : MonoBehaviour
{
    private static Help _instance;

    public GameObject slot;
    public Image row;
    public Image col;
    public Text text1;
    public Text text2;

    public GameObject boomxuxian;
    public GameObject shouzhi2;
    public GameObject rotatexuxian;
    public GameObject rotatexuxian1;
    public GameObject shouzhi3;
    public GameObject rotateImg;

    public GameObject daojuDan;
    public GameObject daojuDuo;
    public GameObject gam4;

    public GameObject xuanxianDan;
    public GameObject xuanxianDuo;
    public GameObject shouzhiDan;
    public GameObject shouzhiDuo;

    public GameObject gam1;
    public GameObject pan;

    public Text bombText;
    public Text rotateText;
    public Text daojuText;

    /// <summary>
    /// The first read finds the object named Bg, takes its Help component and caches it in
    /// _instance for later reads.
    /// </summary>
    public static Help Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("Bg").GetComponent<Help>();
            }

            return _instance;
        }
    }

    public int[,] array1 = new int[5, 5];
    public int[,] array2 = new int[5, 5];

    public int helpax;
    public int helpaa;
    public int helpay = 2;

    public GameObject shouzhi;
    public GameObject obj;
    public GameObject helpshouzhi2;

    public GameObject slotPanel棋盘1;
    public GameObject slotPanel棋盘2;
    public GameObject rotatePanel旋转棋盘;

    private GameObject hslot12;
    private GameObject hslot13;
    private GameObject hslot14;
    /// <summary>
    /// gb counts m改变棋盘 calls and picks the lesson step; index counts ClickDuo calls and gates
    /// ClickDuo2.
    /// </summary>
    private int gb;
    private int index;
    /// <summary>
    /// Extra seconds that Timer1 waits, on top of its first 0.5 s, before loading most scenes.
    /// </summary>
    public float daojuTime = 2.0f;

    void Start()
    {
        // JOrL判断矩形六边形 is reset to 0 on every entry, before any branch runs.
        GamePref.sInstance.JOrL判断矩形六边形 = 0;

        // On the very first launch the row hint is shown at (-11, 70) whatever the mode; m改变棋盘
        // then walks through the later lessons.
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0)
        {
            row.gameObject.SetActive(true);
            row.gameObject.transform.localPosition = new Vector2(-11, 70);
            col.gameObject.SetActive(false);
            GamePref.sInstance.IsHelp是否是帮助模式 = 1; // 帮助模式开
        }
        else
        {
            // Later entries choose by mode: 2 and 6 get the bomb lesson, 3 and 7 the rotate
            // lesson, and 1, 4, 5 and 8 the item lesson, each only while its first-time flag is
            // still 0. Otherwise, and for any other mode such as 9 from the help button, the row
            // hint is shown as on a first launch.
            if (null != GamePref.sInstance &&
                (GamePref.sInstance.GameMode游戏模式 == 2 || GamePref.sInstance.GameMode游戏模式 == 6))
            {
                if (GamePref.sInstance.Is第一次爆炸模式 == 0)//条件 等于0并且引导等于0//
                {
                    // The triple (helpaa 0, helpax 1, helpay 3) is set before the coroutine
                    // starts; m改变棋盘 sets the same values when it reaches the bomb lesson.
                    helpaa = 0;
                    helpax = 1;
                    helpay = 3;
                    GamePref.sInstance.HelpMode帮助模式1 = 0;
                    GamePref.sInstance.HelpMode帮助模式3 = 0;
                    StartCoroutine(boomTimer());
                }
                else
                {
                    row.gameObject.SetActive(true);
                    row.gameObject.transform.localPosition = new Vector2(-11, 70);
                    col.gameObject.SetActive(false);
                    GamePref.sInstance.IsHelp是否是帮助模式 = 1; // 帮助模式开
                }
            }
            else if (null != GamePref.sInstance &&
                     (GamePref.sInstance.GameMode游戏模式 == 3 || GamePref.sInstance.GameMode游戏模式 == 7))
            {
                if (GamePref.sInstance.Is第一次旋转模式 == 0)//条件 等于0并且引导等于0//
                {
                    helpaa = 1;
                    helpax = 1;
                    helpay = 3;
                    GamePref.sInstance.HelpMode帮助模式2 = 0;
                    GamePref.sInstance.HelpMode帮助模式4 = 0;
                    StartCoroutine(rotateTimer());
                }
                else
                {
                    row.gameObject.SetActive(true);
                    row.gameObject.transform.localPosition = new Vector2(-11, 70);
                    col.gameObject.SetActive(false);
                    GamePref.sInstance.IsHelp是否是帮助模式 = 1; // 帮助模式开
                }
            }
            else if (null != GamePref.sInstance && //条件 等于0并且引导等于0//
                     (GamePref.sInstance.GameMode游戏模式 == 1 || GamePref.sInstance.GameMode游戏模式 == 4 ||
                      GamePref.sInstance.GameMode游戏模式 == 5 || GamePref.sInstance.GameMode游戏模式 == 8))
            {
                if (GamePref.sInstance.Is第一次道具模式 == 0)
                {
                    StartCoroutine(classicMode普通模式());
                }
                else
                {
                    row.gameObject.SetActive(true);
                    row.gameObject.transform.localPosition = new Vector2(-11, 70);
                    col.gameObject.SetActive(false);
                    GamePref.sInstance.IsHelp是否是帮助模式 = 1; // 帮助模式开
                }
            }
            else
            {
                row.gameObject.SetActive(true);
                row.gameObject.transform.localPosition = new Vector2(-11, 70);
                col.gameObject.SetActive(false);
                GamePref.sInstance.IsHelp是否是帮助模式 = 1; // 帮助模式开
            }
        }
        // Set on every path, unlike IsHelp是否是帮助模式, which is set only where the row hint appears.
        GamePref.sInstance.Is是否是帮助模式 = 1;
    }

    public void m改变棋盘()
    {
        // Each call advances one step: at gb 1 Timer brings in the column hint, at gb 2 the rotate
        // lesson starts, and from gb 3 on the mode decides. For example, from the help button
        // (mode 9 with IsHelp 1) the third call opens the item lesson, while in mode 2 it opens
        // the bomb lesson.
        gb++;
        if (gb < 2)
        {
            helpax = 2;
            helpay = 0;
            helpaa = 0;
            StartCoroutine(Timer());
        }
        else if (gb < 3)
        {
            helpaa = 1;
            helpax = 1;
            helpay = 3;
            StartCoroutine(rotateTimer());
        }
        else if (GamePref.sInstance.IsHelp是否是帮助模式 == 1 && GamePref.sInstance.GameMode游戏模式 == 9)
        {
            shouzhi3.gameObject.SetActive(false);
            rotatexuxian1.gameObject.SetActive(false);
            StartCoroutine(classicMode普通模式());
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 2 || GamePref.sInstance.GameMode游戏模式 == 6)
        {
            helpaa = 0;
            helpax = 1;
            helpay = 3;
            GamePref.sInstance.HelpMode帮助模式1 = 0;
            GamePref.sInstance.HelpMode帮助模式3 = 0;
            shouzhi3.gameObject.SetActive(false);
            rotatexuxian1.gameObject.SetActive(false);
            StartCoroutine(boomTimer());
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 3 || GamePref.sInstance.GameMode游戏模式 == 7)
        {
            shouzhi3.gameObject.SetActive(false);
            rotatexuxian1.gameObject.SetActive(false);
            StartCoroutine(classicMode普通模式());
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 1 || GamePref.sInstance.GameMode游戏模式 == 4 ||
                 GamePref.sInstance.GameMode游戏模式 == 5 || GamePref.sInstance.GameMode游戏模式 == 8)
        {
            shouzhi3.gameObject.SetActive(false);
            rotatexuxian1.gameObject.SetActive(false);
            StartCoroutine(classicMode普通模式());
        }
    }

    public void ComeInGame进入游戏()
    {
        StartCoroutine(Timer1());
    }

    // 爆炸模式
    IEnumerator boomTimer()
    {
        // Waits 1 s on a first launch or in mode 9. Any other time there is no yield at all, so
        // the whole body runs at once inside StartCoroutine.
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0)
        {
            yield return new WaitForSeconds(1f);
            m隐藏横竖消();
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 9)
        {
            yield return new WaitForSeconds(1f);
            m隐藏横竖消();
        }
        else
        {
            m隐藏横竖消();
        }
        rotatePanel旋转棋盘.gameObject.SetActive(false);

        bombText.gameObject.SetActive(true);
        boomxuxian.SetActive(true);
        shouzhi2.gameObject.SetActive(true);
        if (null != shouzhi)
        {
            shouzhi.SetActive(false);
        }
        if (null != obj)
        {
            obj.SetActive(false);
        }
        // Slot objects are looked up only after ChangeObj has set the lesson pieces. Cells (1,3)
        // and (1,4) of dAarray are then flagged, and boomShouzhi clears them again.
        ChangeObj.Instance.set设置帮助爆炸模式棋子();
        hslot12 = GameObject.Find("slot12");
        hslot13 = GameObject.Find("slot13");
        hslot14 = GameObject.Find("slot14");
        SetArray.Instance.dAarray[1, 3] = 1;
        SetArray.Instance.dAarray[1, 4] = 1;
    }

    public void boomShouzhi()
    {
        // Second bomb step: clears the two cells flagged by boomTimer, flags (0,2) instead and
        // swaps the first finger hint for helpshouzhi2.
        SetArray.Instance.dAarray[1, 3] = 0;
        SetArray.Instance.dAarray[1, 4] = 0;
        SetArray.Instance.dAarray[0, 2] = 1;
        shouzhi2.gameObject.SetActive(false);
        helpshouzhi2.gameObject.SetActive(true);
    }

    /// <summary>
    /// Final bomb step: hides the second finger and the dashed guide, the same as close关闭炸弹手指虚线.
    /// </summary>
    public void boomShouzhi1()
    {
        helpshouzhi2.gameObject.SetActive(false);
        boomxuxian.SetActive(false);
    }


    // 旋转模式
    IEnumerator rotateTimer()
    {
        // Uses the same wait rule as boomTimer. Unlike it, this lesson leaves rotatePanel旋转棋盘 and
        // the hints shouzhi and obj as they are.
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0)
        {
            yield return new WaitForSeconds(1f);
            m隐藏横竖消();
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 9)
        {
            yield return new WaitForSeconds(1f);
            m隐藏横竖消();
        }
        else
        {
            m隐藏横竖消();
        }
        rotateText.gameObject.SetActive(true);
        rotatexuxian.SetActive(true);
        rotateImg.gameObject.SetActive(true);
        shouzhi3.gameObject.SetActive(true);
        ChangeObj.Instance.set设置帮助旋转模式棋子();
    }

    public void RotateShouzhi()
    {
        rotatexuxian.SetActive(false);
        // The added HelpShouZhi picks its looping motion in its own Start by matching this
        // object's name, so the finger moves only if shouzhi3 carries one of the names that Start
        // checks.
        shouzhi3.gameObject.AddComponent<HelpShouZhi>();
        shouzhi3.GetComponent<HelpShouzhiAnimation>().isanim = false;
        rotatexuxian1.SetActive(true);
    }

    public void m返回主界面()
    {
        GamePool.SpawnAS点击按钮声音();
        DDLoadLevel.LoadRoot("main");
    }

    // 普通模式
    public IEnumerator classicMode普通模式()
    {
        // Item lesson, reached from Start or from m改变棋盘. It waits like boomTimer, then swaps the
        // column hint and text2 for the item hints before ChangeObj places the lesson pieces.
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0)//第一次打开游戏
        {
            yield return new WaitForSeconds(1f);
            m隐藏横竖消();
        }
        else if (GamePref.sInstance.GameMode游戏模式 == 9)//帮助界面
        {
            yield return new WaitForSeconds(1f);
            m隐藏横竖消();
        }
        else
        {
            m隐藏横竖消();
        }
        rotatePanel旋转棋盘.gameObject.SetActive(false);

        col.gameObject.SetActive(false);
        if (null != shouzhi)
        {
            shouzhi.SetActive(false);
        }
        if (null != obj)
        {
            obj.SetActive(false);
        }

        text2.gameObject.SetActive(false);
        daojuText.gameObject.SetActive(true);
        daojuDan.SetActive(true);
        daojuDuo.SetActive(true);
        gam4.SetActive(true);
        shouzhiDan.gameObject.SetActive(true);
        ChangeObj.Instance.set设置帮助道具棋子();
    }

    /// <summary>
    /// Hides both starting boards; each lesson coroutine calls it before showing its own hints.
    /// </summary>
    public void m隐藏横竖消()
    {
        slotPanel棋盘1.SetActive(false);
        slotPanel棋盘2.SetActive(false);
    }

    /// <summary>
    /// Second row/column step: after 1 s a new board is rolled with mRandom棋盘(17) and a random
    /// item, and the row hint and text1 give way to the column hint at (-5, 70).
    /// </summary>
    public IEnumerator Timer()
    {
        yield return new WaitForSeconds(1f);
        SlotPanel.Instance.mRandom棋盘(17);
        ChangeObj.Instance.mRandomItem();
        row.gameObject.SetActive(false);
        text1.gameObject.SetActive(false);
        col.gameObject.SetActive(true);
        text2.gameObject.SetActive(true);
        col.gameObject.transform.localPosition = new Vector2(-5, 70);
    }

    public void ClickDan1()
    {
        // If shouzhiDuo is showing, swaps it and xuanxianDuo for shouzhiDan and xuanxianDan;
        // otherwise hides both fingers and shows only xuanxianDan.
        if (shouzhiDuo.gameObject.activeSelf)
        {
            shouzhiDuo.gameObject.SetActive(false);
            xuanxianDuo.gameObject.SetActive(false);
            shouzhiDan.gameObject.SetActive(true);
            xuanxianDan.gameObject.SetActive(true);
        }
        else
        {
            shouzhiDuo.gameObject.SetActive(false);
            xuanxianDuo.gameObject.SetActive(false);
            shouzhiDan.gameObject.SetActive(false);
            xuanxianDan.gameObject.SetActive(true);
        }
    }

    public void ClickDan()
    {
        gam1.SetActive(false);
        pan.SetActive(false);
        helparray();
        GameObject targetSlot = GameObject.Find("slot0");
        // A DOMove duration of 0 places the finger at once, offset from slot0 by (+0.15, -0.28) at
        // z -1.5.
        shouzhiDan.transform.DOMove(new Vector3(targetSlot.transform.position.x + 0.15f, targetSlot.transform.position.y - 0.28f, -1.5f), 0);
        xuanxianDan.SetActive(true);
    }

    public void ClickDuo2()
    {
        // Acts only while index is 0, that is before ClickDuo has run; after that the call does
        // nothing.
        if (index == 0)
        {
            shouzhiDan.gameObject.SetActive(false);
            xuanxianDan.gameObject.SetActive(false);
            shouzhiDuo.gameObject.SetActive(true);
            xuanxianDuo.gameObject.SetActive(true);
        }
    }

    public void ClickDuo1()
    {
        if (shouzhiDan.gameObject.activeSelf)
        {
            shouzhiDan.gameObject.SetActive(false);
            xuanxianDan.gameObject.SetActive(false);
            shouzhiDuo.gameObject.SetActive(true);
            xuanxianDuo.gameObject.SetActive(true);
        }
        else
        {
            shouzhiDan.gameObject.SetActive(false);
            xuanxianDan.gameObject.SetActive(false);
            shouzhiDuo.gameObject.SetActive(true);
            xuanxianDuo.gameObject.SetActive(true);
        }
        // ClickDuo then moves shouzhiDuo and increments index, which stops ClickDuo2 from acting.
        ClickDuo();
    }

    public void ClickDuo()
    {
        gam1.SetActive(false);
        pan.SetActive(false);
        helparray();
        GameObject targetSlot = GameObject.Find("slot22");
        // Jumps to slot22 with an offset of (+0.15, -0.18) at z -5, unlike ClickDan's -0.28 and
        // -1.5.
        shouzhiDuo.transform.DOMove(new Vector3(targetSlot.transform.position.x + 0.15f, targetSlot.transform.position.y - 0.18f, -5f), 0);
        index++;
    }

    public void helparray()
    {
        col.gameObject.SetActive(false);
        // Marks ten cells, which are all of row 2 and column 2 plus (0,0). Each cell gets 1 in
        // dAarray and 0 in CAarray, and the two cell lists match one for one.
        SetArray.Instance.dAarray[0, 0] = 1;
        SetArray.Instance.dAarray[0, 2] = 1;
        SetArray.Instance.dAarray[1, 2] = 1;
        SetArray.Instance.dAarray[2, 0] = 1;
        SetArray.Instance.dAarray[2, 1] = 1;
        SetArray.Instance.dAarray[2, 2] = 1;
        SetArray.Instance.dAarray[2, 3] = 1;
        SetArray.Instance.dAarray[2, 4] = 1;
        SetArray.Instance.dAarray[3, 2] = 1;
        SetArray.Instance.dAarray[4, 2] = 1;

        SetArray.Instance.CAarray[0, 0] = 0;
        SetArray.Instance.CAarray[0, 2] = 0;
        SetArray.Instance.CAarray[1, 2] = 0;
        SetArray.Instance.CAarray[2, 0] = 0;
        SetArray.Instance.CAarray[2, 1] = 0;
        SetArray.Instance.CAarray[2, 2] = 0;
        SetArray.Instance.CAarray[2, 3] = 0;
        SetArray.Instance.CAarray[2, 4] = 0;
        SetArray.Instance.CAarray[3, 2] = 0;
        SetArray.Instance.CAarray[4, 2] = 0;
    }

    public void m改变模式()
    {
        shouzhiDuo.gameObject.SetActive(false);
        xuanxianDuo.gameObject.SetActive(false);
        shouzhiDan.gameObject.SetActive(false);
        xuanxianDan.gameObject.SetActive(false);
        // Hides all four finger and guide hints before Timer1 leaves the lesson.
        StartCoroutine(Timer1());
    }

    public void close关闭炸弹手指虚线()
    {
        boomxuxian.SetActive(false);
        helpshouzhi2.gameObject.SetActive(false);
    }

    public void rotate改变模式()
    {
        StartCoroutine(rotateChangTimer());
    }


    public IEnumerator rotateChangTimer()
    {
        // After 1 s marks the rotate lesson and the first launch as done, then loads RotateMode
        // for mode 3 and LRotateMode for any other mode, including 7.
        yield return new WaitForSeconds(1f);
        GamePref.sInstance.HelpMode帮助模式2 = 1;
        GamePref.sInstance.HelpMode帮助模式4 = 1;
        GamePref.sInstance.Is第一次旋转模式 = 1;
        GamePref.sInstance.IsFristGame是否第一次游戏 = 1;
        if (GamePref.sInstance.GameMode游戏模式 == 3)
        {
            DDLoadLevel.LoadRoot("RotateMode");
        }
        else
        {
            DDLoadLevel.LoadRoot("LRotateMode");
        }
    }

    public IEnumerator Timer1()
    {
        // Waits 0.5 s, then picks a scene for one of three cases: first launch, first item lesson,
        // or neither. With the default daojuTime of 2, a first launch in mode 4 loads
        // TimeModeXuanGuan after 2.5 s.
        yield return new WaitForSeconds(0.5f);
        if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0)
        {
            //第一次进入
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 0:
                    yield return new WaitForSeconds(daojuTime);
                    GamePref.sInstance.GameMode游戏模式 = 1;
                    DDLoadLevel.LoadRoot("ClassicMode");
                    break;
                case 1:
                    yield return new WaitForSeconds(daojuTime);
                    GamePref.sInstance.GameMode游戏模式 = 1;
                    DDLoadLevel.LoadRoot("ClassicMode");
                    break;
                case 2:
                    // Modes 2 and 6 skip the daojuTime wait and set HelpMode帮助模式1 and 3 to 1.
                    GamePref.sInstance.HelpMode帮助模式1 = 1;
                    GamePref.sInstance.HelpMode帮助模式3 = 1;
                    GamePref.sInstance.GameMode游戏模式 = 2;
                    DDLoadLevel.LoadRoot("BoomScene");
                    break;
                case 3:
                    // Mode 3 keeps its GameMode value, while modes 0 and 9 go to ClassicMode as
                    // mode 1.
                    yield return new WaitForSeconds(daojuTime);
                    GamePref.sInstance.HelpMode帮助模式2 = 1;
                    GamePref.sInstance.HelpMode帮助模式4 = 1;
                    DDLoadLevel.LoadRoot("EndlessMode");
                    break;
                case 4:
                    yield return new WaitForSeconds(daojuTime);
                    GamePref.sInstance.GameMode游戏模式 = 4;
                    DDLoadLevel.LoadRoot("TimeModeXuanGuan");
                    break;
                case 5:
                    yield return new WaitForSeconds(daojuTime);
                    GamePref.sInstance.GameMode游戏模式 = 5;
                    DDLoadLevel.LoadRoot("LClassicMode");
                    break;
                case 6:
                    GamePref.sInstance.HelpMode帮助模式1 = 1;
                    GamePref.sInstance.HelpMode帮助模式3 = 1;
                    GamePref.sInstance.GameMode游戏模式 = 6;
                    DDLoadLevel.LoadRoot("LBoomMode");
                    break;
                case 7:
                    yield return new WaitForSeconds(daojuTime);
                    GamePref.sInstance.HelpMode帮助模式2 = 1;
                    GamePref.sInstance.HelpMode帮助模式4 = 1;
                    GamePref.sInstance.GameMode游戏模式 = 7;
                    DDLoadLevel.LoadRoot("LEndlessMode");
                    break;
                case 8:
                    yield return new WaitForSeconds(daojuTime);
                    GamePref.sInstance.GameMode游戏模式 = 8;
                    DDLoadLevel.LoadRoot("TimeModeXuanGuan");
                    break;
                case 9:
                    yield return new WaitForSeconds(daojuTime);
                    GamePref.sInstance.GameMode游戏模式 = 1;
                    DDLoadLevel.LoadRoot("ClassicMode");
                    break;
            }
            // These flags are written after the switch whatever the mode, so even a mode with no
            // case ends the first launch.
            GamePref.sInstance.IsFristGame是否第一次游戏 = 1;
            GamePref.sInstance.Is第一次道具模式 = 1;
            GamePref.sInstance.HelpMode帮助模式2 = 1;
            GamePref.sInstance.HelpMode帮助模式4 = 1;
        }
        else if (GamePref.sInstance.Is第一次道具模式 == 0)//等于0//
        {
            yield return new WaitForSeconds(daojuTime);
            // The flag is set before the switch, so it is cleared for the next visit even for mode
            // 0 or any other value with no case, which loads nothing.
            GamePref.sInstance.Is第一次道具模式 = 1;
            switch (GamePref.sInstance.GameMode游戏模式)
            {
                case 1:
                    GamePref.sInstance.GameMode游戏模式 = 1;
                    DDLoadLevel.LoadRoot("ClassicMode");
                    break;
                case 2:
                    GamePref.sInstance.GameMode游戏模式 = 2;
                    DDLoadLevel.LoadRoot("BoomScene");
                    break;
                case 3:
                    DDLoadLevel.LoadRoot("EndlessMode");
                    break;
                case 4:
                    GamePref.sInstance.GameMode游戏模式 = 4;
                    DDLoadLevel.LoadRoot("TimeModeXuanGuan");
                    break;
                case 5:
                    GamePref.sInstance.GameMode游戏模式 = 5;
                    DDLoadLevel.LoadRoot("LClassicMode");
                    break;
                case 6:
                    GamePref.sInstance.GameMode游戏模式 = 6;
                    DDLoadLevel.LoadRoot("LBoomMode");
                    break;
                case 7:
                    GamePref.sInstance.GameMode游戏模式 = 7;
                    DDLoadLevel.LoadRoot("LEndlessMode");
                    break;
                case 8:
                    GamePref.sInstance.GameMode游戏模式 = 8;
                    DDLoadLevel.LoadRoot("TimeModeXuanGuan");
                    break;
                case 9:
                    GamePref.sInstance.GameMode游戏模式 = 1;
                    DDLoadLevel.LoadRoot("ClassicMode");
                    break;
            }
        }
        else//不等于0//
        {
            // Every later visit goes to ClassicMode as mode 1, whatever the current mode.
            yield return new WaitForSeconds(daojuTime);
            GamePref.sInstance.GameMode游戏模式 = 1;
            DDLoadLevel.LoadRoot("ClassicMode");
        }
    }
}
