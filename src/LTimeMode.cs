/*
 * Runs a timed level. Start reads the current level's digit to choose a spawn mode, a target score
 * and any starting obstacles, then starts Timer1. Timer1 shows the target once, then ticks each
 * second to count down, check for a win or loss, and spawn items at scheduled times. Spawns pick a
 * random cell of LSetArray's 13 by 25 grid, place a prefab under the matching "slot" object and
 * record the cell's state and colour. Update watches a shared flag to grant 15 seconds and restart
 * the countdown, and game end goes through a delayed scene push.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Random = UnityEngine.Random;
public class LTimeMode : MonoBehaviour
{
    public int timer = 60;
    int jaY, h;
    public int endTime = 60;
    public int addTime = 10;
    public int jaX = 10;
    public int[] jax;
    public LSlotMode slotMode;
    int guanqia;
    public Text targetScore;
    public GameObject TargetPanel;
    public GameObject targetbgText;
    public GameObject targetbg;
    public int ran;
    public GameObject timeItem;
    public GameObject ublock;
    public GameObject[] block;
    public Text timeText;
    public Text timefaguang;
    public bool isTimerOver;
    public GameObject addtimepref15;
    public int mubiaoScore目标分;
    private static LTimeMode _instance;
    /// <summary>
    /// Lazily looked up on the object named "Bg" the first time it is read, then cached.
    /// </summary>
    public static LTimeMode Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("Bg").GetComponent<LTimeMode>();
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("GQ关卡"+ GamePref.sInstance.LGQ关卡);
        Debug.Log("GQ当前关卡" + GamePref.sInstance.LGQ当前关卡);
        Debug.Log("是否重新游戏" + GamePref.sInstance.LIsChongXin是否重新游戏);
        Debug.Log("GQ当前关卡模式"+ GamePref.sInstance.LGQ当前关卡模式);
        Debug.Log("GQ图标" + GamePref.sInstance.LGQ图标);
        Debug.Log("GQ总关卡" + GamePref.sInstance.LGQ总关卡);
        // Takes the character at position (current level − 1) of the level string, e.g. "2314"
        // with level 2 gives 3, the time-item mode.
        guanqia = int.Parse(GamePref.sInstance.LGQ关卡.Substring(GamePref.sInstance.LGQ当前关卡 - 1, 1));
        // Each mode sets the target as a base plus mubiaoScore目标分, and all modes except 1 set the
        // first spawn offset ran; spawns fire when timer equals 60 − ran.
        switch (guanqia)
        {
            case 1:
                // Obstacle mode places everything up front: five uBlock and five Block pieces,
                // each on a random free cell.
                slotMode = LSlotMode.HavaBlock;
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
                GamePref.sInstance.TargetScore目标分 = 115+ mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            case 2:
                slotMode = LSlotMode.jieji;
                ran = Random.Range(1, 5);
                GamePref.sInstance.TargetScore目标分 = 130 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            case 3:
                slotMode = LSlotMode.time;
                ran = Random.Range(5, 10);
                GamePref.sInstance.TargetScore目标分 = 150 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            case 4:
                slotMode = LSlotMode.UnHavaBlock;
                ran = Random.Range(2, 5);
                GamePref.sInstance.TargetScore目标分 = 125 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            default:
                break;
        }
        timeText = GameObject.Find("Time").GetComponent<Text>();
        GamePref.sInstance.TimePause = 0;
        // Scales 750 by the screen aspect relative to 9:16, e.g. 1080×1920 gives 750 and 1440×1920
        // gives 1000.
        targetbg.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 1.0f / Screen.height / 0.5625f * 750, 100);
        // Caches the Time label's world position as the destination of the +15 s animation.
        timePosX = GameObject.Find("Time").transform.position.x;
        timePosY = GameObject.Find("Time").transform.position.y;
        StartCoroutine(Timer1());

    }

    // Update is called once per frame
    void Update()
    {
        // Resetting the flag right away makes one grant per setting; otherwise Update would start
        // the coroutine every frame.
        if (GamePref.sInstance.TimeMode时间模式游戏结束看广告 == 1)
        {
            StartCoroutine(addtime15());
            GamePref.sInstance.TimeMode时间模式游戏结束看广告 = 0;
        }

    }

    IEnumerator addtime15() {
        Debug.Log("添加15s");
        if (RENLAVO.DDLang.IsCN_OR_TW())
        {
            timeText.text = "00:00";
        }
        else{
            timeText.text = "TIME:00:00";
        }
        // Pops the badge at the centre, flies it to the cached Time label position and shrinks it,
        // 1.5 s in all before time is added.
        addtimepref15.transform.DOMove(new Vector3(0 , 0, -5), 0.0f);
        addtimepref15.transform.DOScale(Vector3.zero, 0.0f);
        addtimepref15.transform.DOScale(Vector3.one, 1.0f);
        yield return new WaitForSeconds(1.0f);
        addtimepref15.transform.DOMove(new Vector3(timePosX, timePosY, -5), 0.5f);
        yield return new WaitForSeconds(0.3f);
        addtimepref15.transform.DOScale(Vector3.zero, 0.2f);
        yield return new WaitForSeconds(0.2f);
        TimeAnimation();
        GamePool.AddTime5();
        // E.g. if the clock ran out at 0, play resumes at 0:15.
        timer += 15;
        LSetArray.Instance.daojulose();
        LSetArray.Instance.isTimeModeOver = false;
        TargetPanel.SetActive(false);
        // Timer1's loop ended when game end set timePause false; setting it true lets the
        // restarted Timer1 count again, and isTimerOver being true skips its intro.
        timePause = true;
        if (RENLAVO.DDLang.IsCN_OR_TW())
        {
            timeText.text = string.Format("{0:00}:{1:00}", timer / 60, timer % 60);
        }
        else
        {
            timeText.text = "TIME:" + string.Format("{0:00}:{1:00}", timer / 60, timer % 60);
        }
        LSetArray.Instance.daojulose();
        StartCoroutine(Timer1());
        Debug.Log(GamePref.sInstance.IsDrag是否可以拖拽物体);
        // Removes the final-seconds glow, since the clock is now above five seconds.
        BroadcastMessage("Closewaifaguang关闭外发光");
        iswfg = false;
    }
    bool timePause = true;
    public IEnumerator Timer1()
    {
        // Runs only on the first Timer1: slides the target text in, holds 2 s, slides it out by
        // the aspect-scaled width while fading the backdrop, then hides the panel.
        if (!isTimerOver)
        {

            TargetPanel.SetActive(true);
            targetbg.gameObject.SetActive(true);
            targetbgText.transform.DOLocalMoveX(0, 0.7f).SetEase(Ease.InOutBack, 0.8f);
            if (RENLAVO.DDLang.IsCN_OR_TW())
            {
                targetbgText.transform.GetComponent<Text>().text = "目标 " + targetScore.text;
            }
            else
            {
                targetbgText.transform.GetComponent<Text>().text = "Target " + targetScore.text;
            }
            yield return new WaitForSeconds(2);
            targetbgText.transform.DOLocalMoveX(Screen.width * 1.0f / Screen.height / 0.5625f * 750, 0.4f);
            targetbg.GetComponent<Image>().DOFade(0, 0.4f);
            yield return new WaitForSeconds(0.4f);
            TargetPanel.SetActive(false);
            isTimerOver = true;
        }
        // Ticks once per second; while the shared TimePause is nonzero the tick does nothing, so
        // the clock freezes without ending the loop.
        while (timePause)
        {
            yield return new WaitForSeconds(1);
            if (GamePref.sInstance.TimePause == 0 && timer > 0)
            {
                timer--;
                if (RENLAVO.DDLang.IsCN_OR_TW())
                {
                    // Shows minutes and seconds, e.g. 75 → "01:15".
                    timeText.text = string.Format("{0:00}:{1:00}", timer / 60, timer % 60);
                }
                else
                {
                    timeText.text = "TIME:" + string.Format("{0:00}:{1:00}", timer / 60, timer % 60);
                }
                // Reaching the target wins at once: 25 or more seconds left records result 2,
                // otherwise 1. Both paths stop the loop, block dragging, pause, save the high
                // score and start the delayed game-over. At exactly 0 neither runs, and the loss
                // branch below applies.
                if (LSetArray.Instance.score >= int.Parse(targetScore.text))
                {
                    if (timer >= 25)
                    {
                        LSetArray.Instance.isTimeModeOver = true;
                        TargetPanel.SetActive(true);
                        GamePool.SpawnAS过关声音();
                        GamePref.sInstance.LGG过关 = 2;
                        timePause = false;
                        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                        GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 2;
                        LSetArray.Instance.mHighScore();
                        GamePref.sInstance.TimePause = 1;
                        StartCoroutine(GameOver延迟游戏结束时间());
                    }
                    else if (timer > 0)
                    {
                        LSetArray.Instance.isTimeModeOver = true;
                        TargetPanel.SetActive(true);
                        GamePool.SpawnAS过关声音();
                        GamePref.sInstance.LGG过关 = 1;
                        timePause = false;
                        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                        GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 2;
                        LSetArray.Instance.mHighScore();
                        GamePref.sInstance.TimePause = 1;
                        StartCoroutine(GameOver延迟游戏结束时间());
                    }
                }
                if (timer == 60) {

                    if (RENLAVO.DDLang.IsCN_OR_TW())
                    {
                        timeText.text = "01:00";
                    }
                    else
                    {
                        timeText.text = "TIME:01:00";
                    }
                }
                // During the last five seconds the label flashes and the warning sound plays every
                // tick, while iswfg limits the glow broadcast to once.
                if (timer <= 5)
                {
                    StartCoroutine(TimeFaGuang());
                    GamePool.Kuang倒计时2();
                    if (!iswfg)
                    {
                        BroadcastMessage("waifaguang时间外发光");
                        iswfg = true;
                    }
                }
                else
                {
                    // Above five seconds the glow-close message and tick sound go out every
                    // second.
                    BroadcastMessage("Closewaifaguang关闭外发光");
                    iswfg = false;
                    GamePool.Dao倒计时();
                }
                // Running out is a loss (result 0); slot colours are reset before the delayed
                // game-over.
                if (timer <= 0)
                {
                    LSetArray.Instance.isTimeModeOver = true;
                    TargetPanel.SetActive(true);
                    GamePool.SpawnAS失败声音();
                    GamePref.sInstance.LGG过关 = 0;
                    timePause = false;
                    GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                    GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 2;
                    LSetArray.Instance.mHighScore();
                    GamePref.sInstance.TimePause = 1;
                    BroadcastMessage("ColorChange");
                    timer = 0;
                    StartCoroutine(GameOver延迟游戏结束时间());
                }
                else if (timer == (60 - ran) && slotMode == LSlotMode.time)
                {
                    mAddTime();
                    ran = ran + Random.Range(8, 13);
                }
                else if (timer == (60 - ran) && slotMode == LSlotMode.UnHavaBlock)
                {
                    // Chooses uBlock or Block with equal odds, then schedules the next spawn 4–7
                    // seconds later.
                    if (Random.Range(0, 2) == 1)
                    {
                        mAddUnBlock();
                    }
                    else {
                        mAddBlock();
                    }
                    ran = ran + Random.Range(4, 8);
                    LSetArray.Instance.daojulose();
                }
                else if (timer == (60 - ran) && slotMode == LSlotMode.jieji)
                {
                    // Mode 2 also spawns time items, but spaced 3–6 seconds apart.
                    mAddTime();
                    ran = ran + Random.Range(3, 7);
                    LSetArray.Instance.daojulose();
                }
                // Runs only while a "+5s" object exists. BroadcastMessage reaches this object and
                // its descendants, so each LTimeItem under it loses one count per second.
                if (GameObject.Find("+5s") != null)
                {
                    BroadcastMessage("Times");
                }

            }
        }

    }
    bool iswfg;
    private float timePosX;
    private float timePosY;
    public GameObject timeAnimation;
    public void TimeAnimation() {
        StartCoroutine(timeanimator());
    }

    IEnumerator timeanimator()
    {
        timeAnimation.transform.DOScale(0.8f, 0.2f);
        yield return new WaitForSeconds(0.2f);
        timeAnimation.transform.DOScale(1.0f, 0.2f);
    }

    /// <summary>
    /// Waits 1 s and clears the flag if a clear is marked in progress, otherwise 0.25 s. Then
    /// pieces return to their start positions and the game-over scene is pushed.
    /// </summary>
    IEnumerator GameOver延迟游戏结束时间()
    {
        if (GamePref.sInstance.IsDes是否能消除 == 1)
        {
            yield return new WaitForSeconds(1);
            GamePref.sInstance.IsDes是否能消除 = 0;
        }
        else
        {
            yield return new WaitForSeconds(0.25f);
        }
        BroadcastMessage("Pos棋子回到初始位置");
        DDLoadLevel.PushScene("gameoverjishi");
    }

    void Ishaveitem时间结束后是否有棋子()
    {
        Debug.Log(LSlotPanel.Instance.array1 == null);
        Debug.Log(LSlotPanel.Instance.array2 == null);
        Debug.Log(LSlotPanel.Instance.array3 == null);
        // Deals a new random set only when all three piece holders are empty.
        if (LSlotPanel.Instance.array1 == null && LSlotPanel.Instance.array2 == null && LSlotPanel.Instance.array3 == null)
        {
            LRandomItem.Instance.mRandomItem();
        }
    }

    public void mAddTime()
    {
        mSetTimeItem添加时间物体();
        // After 0.2 s, ColorChange restores every slot's original colour once the new item is in
        // place.
        StartCoroutine(colorChange());
    }
    public void mAddUnBlock()
    {
        // uBlock pieces get cell state 4 and colour index 6; Block pieces get state 3 and one of
        // colours 0–5.
        mSetGameItem添加游戏物体(ublock, "uBlock", 4,6);
        StartCoroutine(colorChange());
    }

    IEnumerator colorChange()
    {
        yield return new WaitForSeconds(0.2f);
        BroadcastMessage("ColorChange");
    }

    public void mAddBlock()
    {
        int blockIndex = UnityEngine.Random.Range(0, 6);
        mSetGameItem添加游戏物体(block[blockIndex], "Block", 3, blockIndex);
    }

    /// <summary>
    /// Places a Block (state 3) or uBlock (state 4), with equal odds, in a random free column of
    /// row jaX. It returns unchanged when that row has no free cell.
    /// </summary>
    public void mAddjieji()
    {
        int blockIndex = 0;
        mJax();
        List<int> freeCols = new List<int>();
        for (int i = 0; i < 25; i++)
        {
            if (LSetArray.Instance.dAarray[jaX, i] == 0)
            {
                freeCols.Add(i);
            }
        }
        if (freeCols.Count == 0) return;
        jaY = UnityEngine.Random.Range(0, freeCols.Count);
        GameObject obj;
        string aname = string.Empty;
        int cellState = UnityEngine.Random.Range(3, 5);
        if (cellState == 3)
        {
            blockIndex = UnityEngine.Random.Range(0, 6);
            obj = block[blockIndex];
            aname = "Block";
        }
        else
        {
            blockIndex = 6;
            obj = ublock;
            aname = "uBlock";
        }
        GameObject slot = GameObject.Find(string.Format("slot{0}", jaX * 25 + freeCols[jaY]));
        if (slot != null)
        {
            GameObject itemObj = GameObject.Instantiate(obj);
            itemObj.transform.SetParent(slot.transform);
            itemObj.transform.localPosition = new Vector3(0, 0, -23);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.GetChild(0).transform.localScale = new Vector3(23, 46, 23);
            itemObj.transform.GetChild(0).transform.localPosition = new Vector3(0, 0, 0);
            itemObj.transform.name = aname;
            itemObj.ddexSetLayer把父Layer赋给本对象及其子孙();
            LSetArray.Instance.dAarray[jaX, freeCols[jaY]] = cellState;
            LSetArray.Instance.CAarray[jaX, freeCols[jaY]] = blockIndex;
        }
        LSetArray.Instance.mDes(slot.transform.position, 0, 0);
        freeCols.Clear();
    }

    public void mJax()
    {
        int count = 0;
        for (int i = 0; i < 25; i++)
        {
            if (LSetArray.Instance.dAarray[jaX, i] == 4)
            {
                count++;
            }
        }

        // Moves up one row once this row holds at least jax[h] state-4 cells; h then points at the
        // next row's threshold, so jax needs one entry per row climbed.
        if (count >= jax[h])
        {
            jaX--;
            h++;
        }
    }

    /// <summary>
    /// 设置添加游戏 物体(obj,时间模式物体名字，方块类型，方块color)
    /// </summary>
    public void mSetGameItem添加游戏物体(GameObject obj, string aname, int cellState, int color = 6)
    {
        List<int> freeRows = new List<int>();
        List<int> freeCols = new List<int>();
        for (int i = 0; i < 13; i++)
        {
            for (int j = 0; j < 25; j++)
            {
                if (LSetArray.Instance.dAarray[i, j] == 0)
                {
                    freeRows.Add(i);
                    freeCols.Add(j);
                }
            }
        }

        if (freeRows.Count == 0) return;
        int pick = UnityEngine.Random.Range(0, freeRows.Count);
        GameObject slot = GameObject.Find(string.Format("slot{0}", freeRows[pick] * 25 + freeCols[pick]));
        GameObject itemObj = GameObject.Instantiate(obj);
        itemObj.transform.SetParent(slot.transform);
        itemObj.transform.localPosition = new Vector3(0, 0, -23);
        itemObj.transform.localScale = Vector3.one;
        itemObj.transform.GetChild(0).transform.localScale = new Vector3(23, 46, 23);
        itemObj.transform.GetChild(0).transform.localPosition = new Vector3(0, 0, 0);
        itemObj.transform.name = aname;
        itemObj.ddexSetLayer把父Layer赋给本对象及其子孙();
        // Writes the state and colour arrays together for the new piece, then calls mDes at the
        // slot's position with zeros.
        LSetArray.Instance.dAarray[freeRows[pick], freeCols[pick]] = cellState;
        LSetArray.Instance.CAarray[freeRows[pick], freeCols[pick]] = color;
        LSetArray.Instance.mDes(slot.transform.position, 0, 0);
        freeRows.Clear();
        freeCols.Clear();
    }
    /// <summary>
    /// 设置添加时间物体
    /// </summary>
    public void mSetTimeItem添加时间物体()
    {
        List<int> filledRows = new List<int>();
        List<int> filledCols = new List<int>();
        for (int i = 0; i < 13; i++)
        {
            for (int j = 0; j < 25; j++)
            {
                if (LSetArray.Instance.dAarray[i, j] == 1)
                {
                    filledRows.Add(i);
                    filledCols.Add(j);
                }
            }
        }
        // Time items go only on filled cells (state 1), and only when more than ten exist and no
        // clear is pending; with exactly 10 filled cells nothing spawns. The chosen cell becomes
        // state 5.
        if (filledRows.Count > 10 && GamePref.sInstance.IsDes是否能消除 == 0)
        {
            int pick = UnityEngine.Random.Range(0, filledRows.Count);
            GameObject slot = GameObject.Find(string.Format("slot{0}", filledRows[pick] * 25 + filledCols[pick]));
            GameObject itemObj = GameObject.Instantiate(timeItem);
            itemObj.transform.SetParent(slot.transform);
            itemObj.transform.localScale = Vector2.one;
            itemObj.transform.localPosition = new Vector3(0, 0, -50);
            itemObj.transform.name = "+5s";
            itemObj.ddexSetLayer把父Layer赋给本对象及其子孙();
            LSetArray.Instance.dAarray[filledRows[pick], filledCols[pick]] = 5;
            filledRows.Clear();
            filledCols.Clear();
        }
    }
    /// <summary>
    /// Dims and restores the glow label over 1 s; started every tick in the final five seconds, so
    /// it pulses once per tick.
    /// </summary>
    public IEnumerator TimeFaGuang()
    {
        timefaguang.DOFade(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        timefaguang.DOFade(1, 0.5f);
    }
}
