/*
 * Runs the timed game mode. Start reads the level type, places the starting pieces and sets the
 * target score. Timer1 then shows the target banner and counts down once a second while
 * GamePref.TimePause is 0. On each tick it checks the win, drives the low-time warnings, ends the
 * game on a win or a timeout, and at times set by ran adds a time item, a piece or an ice piece to
 * the 10×10 grid in SetArray.dAarray and CAarray. Update grants 15 extra seconds when a GamePref
 * flag is set.
 */
using RENLAVO;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeMode : MonoBehaviour
{
    static TimeMode _instance;
    /// <summary>
    /// Found lazily on the GameObject named Bg and cached. If Bg has no TimeMode, the cache stays
    /// null and every access searches again.
    /// </summary>
    public static TimeMode Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("Bg").GetComponent<TimeMode>();
            }
            return _instance;
        }
    }
    public SlotMode slotMode;
    /// <summary>
    /// The ran schedule in Timer1 counts from a fixed 60, not from this value.
    /// </summary>
    public int timer = 60;        //计时器
    public int endTime = 60;
    public int addTime = 10;         //时间增加
    public GameObject timeItem;     //时间道具物体
    private bool timePause = true;   //时间计时器暂停
    public Text timeText;
    /// <summary>
    /// Row index where mAddjieji drops pieces. mJax lowers it by one once that row holds at least
    /// jax[h] cells of state 4.
    /// </summary>
    public int jaX = 7;          //积冰依次下降
    public GameObject[] ublock;      //障碍棋子
    public GameObject[] block;       //普通棋子
    private int jaY;                //积冰Y
    private int guanqia;                 //判断关卡
    public Text targetScore;          //目标分数
    public GameObject TargetPanel;    //目标分数界面
    public GameObject targetbgText;       //背景发光
    public GameObject targetbg;       //目标背景
    //偶然随机数
    private int ran;
    private int iswfgIndex = 1;
    private bool isTimeOver;    //目标弹出一次
    public Text timefaguang;     //警示时间发光
    private bool iswfg;         //警示时间只执行一次
    public GameObject addtimepref15;
    public int mubiaoScore目标分;
    private float timePosX;
    private float timePosY;
    public GameObject timeAnimation;
    /// <summary>
    /// Thresholds read by mJax. h indexes this array and grows by one on every row change, so it
    /// must stay below jax.Length.
    /// </summary>
    public int[] jax;
    public int h;

    void Start()
    {
        Debug.Log("GQ关卡" + GamePref.sInstance.GQ关卡);
        Debug.Log("GQ当前关卡" + GamePref.sInstance.GQ当前关卡);
        Debug.Log("是否重新游戏" + GamePref.sInstance.IsChongXin是否重新游戏);
        Debug.Log("GQ当前关卡模式" + GamePref.sInstance.GQ当前关卡模式);
        Debug.Log("GQ图标" + GamePref.sInstance.GQ图标);
        Debug.Log("GQ总关卡" + GamePref.sInstance.GQ总关卡);
        // Takes the single digit at position GQ当前关卡 - 1 of GQ关卡. For example, "3142" with GQ当前关卡 =
        // 2 gives Substring(1, 1) = "1", so the level type is 1. Only digits 1 to 4 match a case
        // below; any other digit leaves slotMode and the target untouched.
        guanqia = int.Parse(GamePref.sInstance.GQ关卡.Substring(GamePref.sInstance.GQ当前关卡 - 1, 1));
        /*———————————关卡一———————————*/
        switch (guanqia)
        {
            // HavaBlock matches none of the timed branches in Timer1, so these ten pieces are the
            // only ones this level type adds.
            case 1:
                slotMode = SlotMode.HavaBlock;       //关卡一：随机时间目标障碍物
                mAddUnBlock();
                mAddUnBlock();
                mAddUnBlock();
                mAddUnBlock();
                mAddUnBlock();
                mAddBlock();
                mAddBlock();
                mAddBlock();
                mAddBlock();
                mAddBlock();
                // The public offset mubiaoScore目标分 is added to each type's base target. The text
                // written to targetScore is what Timer1 parses for the win check.
                GamePref.sInstance.TargetScore目标分 = 120 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            /*———————————关卡二———————————*/
            case 2:
                slotMode = SlotMode.jieji;        //关卡二：随机时间目标积冰
                // Range(1, 5) yields 1 to 4, so the first ice piece drops when timer reaches a
                // value from 59 down to 56.
                ran = UnityEngine.Random.Range(1, 5);
                GamePref.sInstance.TargetScore目标分 = 130 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            /*———————————关卡三———————————*/
            case 3:
                slotMode = SlotMode.time;          //关卡三：增加时间目标随机时间
                // Range(1, 3) yields 1 or 2, so the first time item appears at 59 or 58.
                ran = UnityEngine.Random.Range(1, 3);
                GamePref.sInstance.TargetScore目标分 = 140 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            /*———————————关卡四———————————*/
            case 4:
                slotMode = SlotMode.UnHavaBlock;
                // Range(2, 5) yields 2 to 4, so the first extra piece comes at 58, 57 or 56.
                ran = UnityEngine.Random.Range(2, 5);
                GamePref.sInstance.TargetScore目标分 = 125 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
        }
        GamePref.sInstance.TimePause = 0;     //时间模式开始计时
        // Banner width scales with aspect ratio. A 1080×1920 screen gives 1080/1920/0.5625×750 =
        // 750, while 1080×1620 gives about 889. Timer1 reuses the same value as the off-screen x.
        targetbg.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 1f / Screen.height / 0.5625f * 750, 100);
        // Saved so addtime15 can fly its prefab back to the clock.
        timePosX = GameObject.Find("Time").transform.position.x;                                              //添加时间记录初始位置X
        timePosY = GameObject.Find("Time").transform.position.y;                                              //添加时间记录初始位置Y
        StartCoroutine(Timer1());                  //时间模式倒计时
    }

    /// <summary>
    /// Can run more than once, because addtime15 restarts it. By then isTimeOver is true, so only
    /// the countdown resumes.
    /// </summary>
    public IEnumerator Timer1()
    {
        if (!isTimeOver)                // 显示分数动画
        {
            TargetPanel.SetActive(true);
            targetbg.gameObject.SetActive(true);
            // Slides the text in to x = 0 over 0.7 s and holds it for 2 s. It then slides the text
            // out by the screen-scaled width and fades the backdrop over 0.4 s.
            targetbgText.transform.DOLocalMoveX(0, 0.7f).SetEase(Ease.InOutBack, 0.8f);
            if (DDLang.IsCN_OR_TW())
                targetbgText.transform.GetComponent<Text>().text = "目标 " + targetScore.text;
            else
                targetbgText.transform.GetComponent<Text>().text = "Target " + targetScore.text;

            yield return new WaitForSeconds(2f);
            targetbgText.transform.DOLocalMoveX(Screen.width * 1f / Screen.height / 0.5625f * 750, 0.4f).SetEase(Ease.InOutBack, 0.8f);
            targetbg.GetComponent<Image>().DOFade(0, 0.4f);
            yield return new WaitForSeconds(0.4f);
            TargetPanel.SetActive(false);
            isTimeOver = true;
        }
        // The 1 s wait comes first, so the first decrement lands a second after the banner. The
        // loop stops once a win or a timeout sets timePause false.
        while (timePause)
        {
            yield return new WaitForSeconds(1f);
            // While GamePref.TimePause is nonzero, the loop keeps waiting a second at a time
            // without counting.
            if (GamePref.sInstance.TimePause == 0)
            {
                if (timer >= 0)
                {
                    // timer 75 displays as 01:15.
                    timer--;
                    if (DDLang.IsCN_OR_TW())
                        timeText.text = string.Format("{0:00}:{1:00}", timer / 60, timer % 60);
                    else
                        timeText.text = "TIME:" + string.Format("{0:00}:{1:00}", timer / 60, timer % 60);
                    /*———————————————————————————完成目标——————————————————————————————————*/
                    if (SetArray.Instance.score >= System.Int32.Parse(targetScore.text))
                    {
                        // A win with 25 s or more left sets GG过关 to 2, and a win with 1 to 24 s
                        // left sets it to 1. At 0 s neither branch runs, and the timeout branch
                        // below records 0. For example, timer 1 decrements to 0 with the target
                        // met, so the tick ends as a loss.
                        if (timer >= 25)
                        {
                            SetArray.Instance.isTimeModeOver = true;
                            TargetPanel.SetActive(true);
                            GamePool.SpawnAS过关声音();
                            GamePref.sInstance.GG过关 = 2;
                            // After a win, the rest of this tick still runs, including the warning
                            // and event checks, before the loop ends.
                            timePause = false;
                            GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                            GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 2;
                            SetArray.Instance.mHighScore();
                            GamePref.sInstance.TimePause = 1;
                            StartCoroutine(GameOver延迟游戏结束时间());
                        }
                        else if (timer > 0)
                        {
                            SetArray.Instance.isTimeModeOver = true;
                            TargetPanel.SetActive(true);
                            GamePool.SpawnAS过关声音();
                            GamePref.sInstance.GG过关 = 1;
                            timePause = false;
                            GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                            GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 2;
                            SetArray.Instance.mHighScore();
                            GamePref.sInstance.TimePause = 1;
                            StartCoroutine(GameOver延迟游戏结束时间());
                        }
                    }
                    // Reached only when the count was 61 before this tick, as can happen after
                    // addtime15 adds time.
                    if (timer == 60)
                    {
                        if (DDLang.IsCN_OR_TW())
                            timeText.text = "1:00";
                        else
                            timeText.text = "TIME:01:00";
                    }
                    // At 5 s or less, each tick restarts the fade and plays Kuang倒计时2. The glow
                    // broadcast goes out once per low-time stretch.
                    if (timer <= 5)
                    {
                        StartCoroutine(TimeFaGuang());
                        GamePool.Kuang倒计时2();

                        // iswfg is cleared in the else branch and in addtime15, so the glow can
                        // fire again after time is added.
                        if (!iswfg)
                        {
                            BroadcastMessage("waifaguang时间外发光");
                            iswfg = true;
                        }

                    }
                    else
                    {
                        BroadcastMessage("Closewaifaguang关闭外发光");
                        iswfg = false;
                        GamePool.Dao倒计时();
                    }
                    // Clamps timer to 0, since the decrement above can take it to -1 when it
                    // started at 0.
                    if (timer <= 0)
                    {
                        SetArray.Instance.isTimeModeOver = true;
                        TargetPanel.SetActive(true);
                        GamePool.SpawnAS失败声音();
                        GamePref.sInstance.GG过关 = 0;
                        timePause = false;
                        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                        GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 2;
                        SetArray.Instance.mHighScore();
                        GamePref.sInstance.TimePause = 1;
                        BroadcastMessage("ColorChange");
                        timer = 0;
                        StartCoroutine(GameOver延迟游戏结束时间());
                    }
                    else if (timer == 60 - ran && slotMode == SlotMode.time)
                    {
                        // Events fire when timer equals 60 - ran, and each event pushes ran
                        // further ahead. For example, ran 2 fires at 58; adding 7 then sets the
                        // next event at 51.
                        mAddTime();
                        ran += UnityEngine.Random.Range(5, 10);
                    }
                    else if (timer == 60 - ran && slotMode == SlotMode.UnHavaBlock)
                    {
                        // Even odds between a block piece and a ublock piece.
                        if (UnityEngine.Random.Range(0, 2) == 0)
                            mAddBlock();
                        else
                            mAddUnBlock();
                        ran += UnityEngine.Random.Range(4, 8);
                        // daojulose is called after each added piece or ice piece.
                        SetArray.Instance.daojulose();
                    }
                    else if (timer == 60 - ran && slotMode == SlotMode.jieji)
                    {
                        mAddjieji();
                        ran += UnityEngine.Random.Range(3, 7);
                        SetArray.Instance.daojulose();
                    }

                    // Each tick while an object named +5s exists, Times is broadcast to this
                    // object and its children. TimePre counts its lifetime with that call.
                    if (GameObject.Find("+5s") != null)
                    {
                        BroadcastMessage("Times");
                    }

                }
            }
        }
    }

    /// <summary>
    /// Flies a +15 prefab from the centre to the saved clock position, then adds 15 s. It undoes
    /// the end state Timer1 set (isTimeModeOver, TargetPanel, timePause) and restarts the
    /// countdown.
    /// </summary>
    IEnumerator addtime15()
    {
        if (DDLang.IsCN_OR_TW())
            timeText.text = "00:00";
        else
            timeText.text = "TIME:00:00";
        // Zero-length tweens snap position and scale before the 1 s grow.
        addtimepref15.transform.DOMove(new Vector3(0, 0, -2.5f), 0);
        addtimepref15.transform.DOScale(Vector3.zero, 0);
        addtimepref15.transform.DOScale(Vector3.one, 1f);
        yield return new WaitForSeconds(1f);
        addtimepref15.transform.DOMove(new Vector3(timePosX, timePosY, -2.5f), 0.5f);
        yield return new WaitForSeconds(0.3f);
        addtimepref15.transform.DOScale(Vector3.zero, 0.2f);
        yield return new WaitForSeconds(0.2f);
        TimeAnimation();
        GamePool.AddTime5();
        // A finished count of 0 becomes 15.
        timer += 15;
        SetArray.Instance.isTimeModeOver = false;
        TargetPanel.SetActive(false);
        timePause = true;
        if (DDLang.IsCN_OR_TW())
            timeText.text = string.Format("{0:00}:{1:00}", timer / 60, timer % 60);
        else
            timeText.text = "TIME:" + string.Format("{0:00}:{1:00}", timer / 60, timer % 60);
        SetArray.Instance.daojulose();
        // Must follow setting timePause true, or the restarted loop would exit at once.
        StartCoroutine(Timer1());
        BroadcastMessage("Closewaifaguang关闭外发光");
        iswfg = false;
    }
    public void TimeAnimation()
    {
        StartCoroutine(timeanimator());
    }
    /// <summary>
    /// Pulses the clock to 0.8 scale and back, 0.4 s in all.
    /// </summary>
    IEnumerator timeanimator()
    {
        timeAnimation.transform.DOScale(0.8f, 0.2f);
        yield return new WaitForSeconds(0.2f);
        timeAnimation.transform.DOScale(1f, 0.2f);
    }

    /// <summary>
    /// Calls ChangeObj.mRandomItem only when all three SlotPanel arrays are null.
    /// </summary>
    void Ishaveitem时间结束后是否有棋子()
    {
        Debug.Log(SlotPanel.Instance.array1 == null);
        Debug.Log(SlotPanel.Instance.array2 == null);
        Debug.Log(SlotPanel.Instance.array3 == null);
        if (SlotPanel.Instance.array1 == null && SlotPanel.Instance.array2 == null && SlotPanel.Instance.array3 == null)
        {
            ChangeObj.Instance.mRandomItem();
        }
    }


    /// <summary>
    /// Waits no time when IsDes是否能消除 is 1 and clears that flag; otherwise it waits 0.25 s. It then
    /// resets the pieces and pushes the gameoverjishi scene.
    /// </summary>
    IEnumerator GameOver延迟游戏结束时间()
    {
        if (GamePref.sInstance.IsDes是否能消除 == 1)
        {
            yield return new WaitForSeconds(0);
            GamePref.sInstance.IsDes是否能消除 = 0;
        }
        else
            yield return new WaitForSeconds(0.25f);

        BroadcastMessage("Pos棋子回到初始位置");
        DDLoadLevel.PushScene("gameoverjishi");
    }

    /// <summary>
    /// Polls the GamePref flag each frame, because the extra-time request arrives through that
    /// flag.
    /// </summary>
    void Update()
    {
        if (GamePref.sInstance.TimeMode时间模式游戏结束看广告 == 1)
        {
            StartCoroutine(addtime15());
            // Cleared at once so the extra time is granted once per setting of the flag.
            GamePref.sInstance.TimeMode时间模式游戏结束看广告 = 0;
        }
    }

    /*——————————————————————————工具类——————————————————————————-*/
    /*———————————添加时间———————————*/
    public void mAddTime()
    {
        // Uses the variant that leaves the slot's own child in place.
        mSetTimeItem添加时间物体();
    }
    /*———————————添加一个障碍———————————*/
    public void mAddUnBlock()
    {
        /* 添加棋子 */
        mSetGameItem添加游戏物体(ublock[0], "uBlock", 4, 6);
        // The piece above goes in as state 4 with colour code 6, the same pair mAddjieji writes
        // for ublock[0]. ColorChange follows 0.2 s later.
        StartCoroutine(colorChange());
    }
    /*———————————添加一个普通障碍（非道具）——————————*/
    public void mAddBlock()
    {
        // Range(0, 6) yields 0 to 5, so block needs at least six prefabs. The index is also the
        // colour code stored in CAarray.
        int blockIndex = UnityEngine.Random.Range(0, 6);
        mSetGameItem添加游戏物体(block[blockIndex], "Block", 3, blockIndex);
        StartCoroutine(colorChange());
    }

    /* 添加棋子延迟颜色改变 */
    IEnumerator colorChange()
    {
        // Delays the ColorChange broadcast by 0.2 s after the piece is placed.
        yield return new WaitForSeconds(0.2f);
        BroadcastMessage("ColorChange");
    }
    /*———————————积冰下降逻辑!!!!!———————————*/
    public void mAddjieji()
    {
        // Drawn before the row check, so it is used only if the roll picks block.
        int blockIndex = UnityEngine.Random.Range(0, 6);
        // mJax may move jaX before this row is scanned.
        mJax();
        List<int> freeCols = new List<int>();
        for (int j = 0; j < 10; j++)
        {
            if (SetArray.Instance.dAarray[jaX, j] == 0)
            {
                freeCols.Add(j);
            }
        }
        // A full row returns with nothing placed.
        if (freeCols.Count == 0) return;
        //积冰随机添加棋子
        jaY = UnityEngine.Random.Range(0, freeCols.Count);
        GameObject obj;
        string aname = string.Empty;
        // Range(3, 5) yields 3 or 4, so the new cell takes state 3 with a block piece or state 4
        // with ublock[0].
        int cellState = UnityEngine.Random.Range(3, 5);
        if (cellState == 3)
        {
            obj = block[blockIndex];
            aname = "Block";
        }
        else
        {
            obj = ublock[0];
            aname = "uBlock";
        }
        // Slot names are row × 10 + column, so row 7, column 8 is slot78.
        GameObject slot = GameObject.Find(string.Format("slot{0}", jaX * 10 + freeCols[jaY]));
        /* 添加一个积冰 */
        if (slot != null)
        {
            GameObject itemObj = UnityEngine.Object.Instantiate(obj);
            itemObj.transform.SetParent(slot.transform);
            if (obj == ublock[0])
            {
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                itemObj.transform.localPosition = new Vector3(0, 0, 0);
                itemObj.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
                // ublock pieces store colour code 6, matching mAddUnBlock.
                SetArray.Instance.CAarray[jaX, freeCols[jaY]] = 6;/* 记录数组 */
            }
            else
            {
                itemObj.transform.localPosition = new Vector3(0, 0, -15);
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                itemObj.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
                itemObj.transform.GetChild(2).gameObject.SetActive(true);
                SetArray.Instance.CAarray[jaX, freeCols[jaY]] = blockIndex;      /* 记录数组 */
            }
            itemObj.transform.name = "block";
            // The drawn state goes into dAarray, and CAarray holds the colour code set above.
            SetArray.Instance.dAarray[jaX, freeCols[jaY]] = cellState;
        }
        // Passes the slot's world position on to SetArray.mDes.
        SetArray.Instance.mDes(slot.transform.position, 0, 0);
        freeCols.Clear(); //障碍清空
    }
    /*———————————积冰添加棋子的那一排改变———————————*/
    public void mJax()
    {
        // Counts state-4 cells in the current drop row. For example, jaX 7 with jax[0] = 3 and
        // three such cells moves drops to row 6 and sets h to 1.
        int count = 0;
        for (int j = 0; j < 10; j++)
        {
            if (SetArray.Instance.dAarray[jaX, j] == 4)
            {
                count++;
            }
        }
        if (count >= jax[h])
        {
            jaX--;
            h++;
        }
    }
    /*———————————添加物体———————————*/
    public void mSetGameItem添加游戏物体(GameObject obj, string aname, int cellState, int color)
    {
        // Parallel lists collect every cell of the 10×10 grid whose state is 0. The same index
        // gives that cell's row and column.
        List<int> freeRows = new List<int>();
        List<int> freeCols = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (SetArray.Instance.dAarray[i, j] == 0)
                {
                    freeRows.Add(i);
                    freeCols.Add(j);
                }
            }
        }
        // A full board returns with nothing placed.
        if (freeRows.Count == 0) return;
        int pick = UnityEngine.Random.Range(0, freeRows.Count);
        // Row 3, column 4 maps to slot34.
        GameObject slot = GameObject.Find(string.Format("slot{0}", freeRows[pick] * 10 + freeCols[pick]));
        GameObject itemObj = UnityEngine.Object.Instantiate(obj);
        Debug.Log((freeRows[pick] * 10) + freeCols[pick]);
        Debug.Log(slot.transform.name);
        itemObj.transform.SetParent(slot.transform);
        // Compares against the prefab passed in. ublock[0] sits at z 0, while other pieces sit at
        // z -15 and turn on their third child.
        if (obj == ublock[0])
        {
            itemObj.transform.localScale = new Vector3(1, 1, 1);
            itemObj.transform.localPosition = new Vector3(0, 0, 0);
            itemObj.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
            SetArray.Instance.CAarray[freeRows[pick], freeCols[pick]] = color;
        }
        else
        {
            itemObj.transform.localPosition = new Vector3(0, 0, -15);
            itemObj.transform.localScale = new Vector3(1, 1, 1);
            itemObj.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
            itemObj.transform.GetChild(2).gameObject.SetActive(true);
            SetArray.Instance.CAarray[freeRows[pick], freeCols[pick]] = color;
        }
        itemObj.transform.name = "block";
        // The caller's state and colour are written, so dAarray and CAarray stay in step with the
        // object placed.
        SetArray.Instance.dAarray[freeRows[pick], freeCols[pick]] = cellState;
        SetArray.Instance.mDes(slot.transform.position, 0, 0);
        freeRows.Clear();
        freeCols.Clear();
    }
    /*———————————在场景添加时间道具———————————*/
    public void mSetTimeItem添加时间物体1()
    {
        // Same placement as mSetTimeItem添加时间物体. This variant also copies the parent layer, and it
        // spins, shrinks and destroys the slot's first child over 1 s.
        List<int> filledRows = new List<int>();
        List<int> filledCols = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (SetArray.Instance.dAarray[i, j] == 1)
                {
                    filledRows.Add(i);
                    filledCols.Add(j);
                }
            }
        }

        // Places an item only when more than ten cells have state 1 and IsDes是否能消除 is 0; otherwise
        // nothing happens.
        if (filledRows.Count > 10 && GamePref.sInstance.IsDes是否能消除 == 0)
        {
            int pick = UnityEngine.Random.Range(0, filledRows.Count);
            GameObject slot = GameObject.Find(string.Format("slot{0}", filledRows[pick] * 10 + filledCols[pick]));
            GameObject itemObj = UnityEngine.Object.Instantiate(timeItem);
            itemObj.transform.SetParent(slot.transform);
            itemObj.ddexSetLayer把父Layer赋给本对象及其子孙();
            slot.transform.GetChild(0).transform.DORotate(new Vector3(0, 0, 90), 0.5f, RotateMode.Fast);
            slot.transform.GetChild(0).transform.DOScale(new Vector3(0, 0, 0), 1f);
            Destroy(slot.transform.GetChild(0).gameObject, 1f);
            itemObj.transform.localScale = Vector2.one;
            itemObj.transform.localPosition = new Vector3(0, 0, -30);
            itemObj.transform.name = "+5s";
            // State 5 marks the cell while the item lives. TimePre sets it back to 1 when the item
            // expires.
            SetArray.Instance.dAarray[filledRows[pick], filledCols[pick]] = 5;
            filledRows.Clear();
            filledCols.Clear();
        }
    }
    public void mSetTimeItem添加时间物体()
    {
        List<int> filledRows = new List<int>();
        List<int> filledCols = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (SetArray.Instance.dAarray[i, j] == 1)
                {
                    filledRows.Add(i);
                    filledCols.Add(j);
                }
            }
        }

        // Places an item only when more than ten cells have state 1 and IsDes是否能消除 is 0; otherwise
        // nothing happens.
        if (filledRows.Count > 10 && GamePref.sInstance.IsDes是否能消除 == 0)
        {
            int pick = UnityEngine.Random.Range(0, filledRows.Count);
            GameObject slot = GameObject.Find(string.Format("slot{0}", filledRows[pick] * 10 + filledCols[pick]));
            GameObject itemObj = UnityEngine.Object.Instantiate(timeItem);
            itemObj.transform.SetParent(slot.transform);
            itemObj.transform.localScale = Vector2.one;
            itemObj.transform.localPosition = new Vector3(0, 0, -30);
            itemObj.transform.name = "+5s";
            SetArray.Instance.dAarray[filledRows[pick], filledCols[pick]] = 5;
            filledRows.Clear();
            filledCols.Clear();
        }
    }
    /*———————————倒计时时间的发光———————————*/
    public IEnumerator TimeFaGuang()
    {
        // One fade out and in takes 1 s, matching the tick, and Timer1 restarts it each second
        // below 6 s.
        timefaguang.DOFade(0f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        timefaguang.DOFade(1f, 0.5f);
    }
}
