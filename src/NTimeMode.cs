/*
 * Sets up a timed level on a 10 by 10 grid whose cell states live in SetArray.dAarray and cell
 * colors in SetArray.CAarray. Start reads the level type from a digit string in GamePref, chooses
 * a slot mode and target score, pre-places pieces for type 1, then plays a banner showing the
 * target. The placing methods scan dAarray for cells in a wanted state and pick one at random.
 * They instantiate a prefab under the scene object named "slot" plus row*10+col, write the new
 * state and color back into the arrays, and then call SetArray.mDes at that slot. Time items are
 * placed the same way, but only on cells whose state is 1.
 */
using RENLAVO;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NTimeMode : MonoBehaviour
{
    /// <summary>
    /// Cached singleton; Instance fills it on first read by finding the scene object named "Bg" and
    /// taking its NTimeMode.
    /// </summary>
    private static NTimeMode _instance;
    public NSlotMode slotMode;
    public GameObject timeItem;
    public Text timeText;

    public GameObject[] ublock;
    public GameObject[] block;
    /// <summary>
    /// Index into the free-column list that mAddjieji builds, not a column number itself.
    /// </summary>
    private int jaY;

    public Text targetScore;
    public GameObject TargetPanel;
    public GameObject targetbgText;
    public GameObject targetbg;

    public int ran;
    public Text timefaguang;

    private int guanqia;

    private bool isTimeOver;
    public int timer = 60;
    public int endTime = 60;
    public int addTime = 10;

    private bool iswfg;
    public GameObject addtimepref15;
    /// <summary>
    /// Added to the base target of 140 or 150 that Start chooses.
    /// </summary>
    public int mubiaoScore目标分;

    public static NTimeMode Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("Bg").GetComponent<NTimeMode>();
            }
            return _instance;
        }
    }

    private bool timePause = true;

    private int iswfgIndex = 1;

    void Start()
    {
        Debug.Log("GQ关卡" + GamePref.sInstance.NGQ关卡);
        Debug.Log("GQ当前关卡" + GamePref.sInstance.NGQ当前关卡);
        Debug.Log("是否重新游戏" + GamePref.sInstance.NIsChongXin是否重新游戏);
        Debug.Log("GQ当前关卡模式" + GamePref.sInstance.NGQ当前关卡模式);
        Debug.Log("GQ图标" + GamePref.sInstance.NGQ图标);
        Debug.Log("GQ总关卡" + GamePref.sInstance.NGQ总关卡);
        // NGQ当前关卡 is 1-based, so it picks one character of NGQ关卡; for example "213" with current
        // level 2 gives Substring(1, 1) = "1", so case 1 runs.
        guanqia = int.Parse(GamePref.sInstance.NGQ关卡.Substring(GamePref.sInstance.NGQ当前关卡 - 1, 1));
        // Only values 1 to 3 are handled; any other digit leaves slotMode, ran and the target
        // score as they were.
        switch (guanqia)
        {
            case 1:
                // Type 1 starts with five uBlock and five Block pieces; each call rescans the grid
                // for free cells, so no two pieces land on the same cell.
                slotMode = NSlotMode.HavaBlock;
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
                GamePref.sInstance.TargetScore目标分 = 140 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            case 2:
                Debug.Log("jieji");
                slotMode = NSlotMode.jieji;
                // The integer Random.Range excludes its upper bound, so ran is 1 to 4 here and 2
                // to 4 in type 3.
                ran = UnityEngine.Random.Range(1, 5);
                GamePref.sInstance.TargetScore目标分 = 150 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
            case 3:
                Debug.Log("unhaveblock");
                slotMode = NSlotMode.UnHavaBlock;
                ran = UnityEngine.Random.Range(2, 5);
                GamePref.sInstance.TargetScore目标分 = 150 + mubiaoScore目标分;
                targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
                break;
        }

        GamePref.sInstance.TimePause = 0;
        // Width scales 750 by the aspect ratio relative to 9:16; a 1080x1920 screen gives 0.5625 /
        // 0.5625 * 750 = 750, and a wider screen gives more.
        targetbg.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 1f / Screen.height / 0.5625f * 750f, 100);
        StartCoroutine(TargetTimer());
    }

    /// <summary>
    /// Slides the target text in, holds it for 2 seconds, slides it back out by the same width that
    /// Start gives the banner, fades the background over 0.4 seconds, then hides the panel.
    /// </summary>
    private IEnumerator TargetTimer()
    {
        if (!isTimeOver)
        {
            TargetPanel.SetActive(true);
            targetbg.gameObject.SetActive(true);
            targetbgText.transform.DOLocalMoveX(0, 0.7f).SetEase(Ease.InOutBack, 0.8f);
            if (DDLang.IsCN_OR_TW())
            {
                targetbgText.transform.GetComponent<Text>().text = "目标 " + targetScore.text;
            }
            else
            {
                targetbgText.transform.GetComponent<Text>().text = "Target " + targetScore.text;
            }
            yield return new WaitForSeconds(2);
            targetbgText.transform.DOLocalMoveX(Screen.width * 1f / Screen.height / 0.5625f * 750f, 0.4f).SetEase(Ease.InOutBack, 0.8f);
            targetbg.GetComponent<Image>().DOFade(0, 0.4f);
            yield return new WaitForSeconds(0.4f);
            TargetPanel.SetActive(false);
            // Once this is set, any later run of the coroutine does nothing.
            isTimeOver = true;
        }
    }

    void Update()
    {
        // Whenever the flag is found at 1, it is reset to 0 on the next frame.
        if (GamePref.sInstance.TimeMode时间模式游戏结束看广告 == 1)
        {
            GamePref.sInstance.TimeMode时间模式游戏结束看广告 = 0;
        }
    }

    public void mAddTime()
    {
        mSetTimeItem添加时间物体();
    }

    public void mAddUnBlock()
    {
        // uBlock cells get state 4 and color 6; mJax counts state 4 when deciding whether to move
        // up a row.
        mSetGameItem添加游戏物体(ublock[0], "uBlock", 4, 6);
    }

    public void mAddBlock()
    {
        // The index 0 to 5 picks the prefab and is also the color stored in CAarray; the cell
        // state is 3.
        int index = Random.Range(0, 6);
        mSetGameItem添加游戏物体(block[index], "Block", 3, index);
    }

    /// <summary>
    /// Places one piece in row jaX only, after mJax has had a chance to move that row up.
    /// </summary>
    public void mAddjieji()
    {
        int blockIndex = Random.Range(0, 6);
        mJax();
        List<int> freeCols = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            if (SetArray.Instance.dAarray[jaX, i] == 0)
            {
                freeCols.Add(i);
            }
        }
        // A row with no free cell ends the call without placing anything.
        if (freeCols.Count == 0) return;
        jaY = Random.Range(0, freeCols.Count);
        GameObject obj;
        string aname = string.Empty;
        // 3 or 4 with equal chance; 3 places a Block with a random color, 4 places a uBlock with
        // color 6.
        int cellState = Random.Range(3, 5);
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
        // The slot name joins the row and the chosen free column, for example row 7, column 3
        // gives "slot73".
        GameObject slot = GameObject.Find(string.Format("slot{0}", jaX * 10 + freeCols[jaY]));
        if (slot != null)
        {
            GameObject itemObj = Instantiate(obj);
            itemObj.transform.SetParent(slot.transform);
            if (obj == ublock[0])
            {
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                itemObj.transform.localPosition = new Vector3(0, 0, 0);
                itemObj.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
                SetArray.Instance.CAarray[jaX, freeCols[jaY]] = 6;
            }
            else
            {
                itemObj.transform.localPosition = new Vector3(0, 0, -15);
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                itemObj.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
                itemObj.transform.GetChild(2).gameObject.SetActive(true);
                SetArray.Instance.CAarray[jaX, freeCols[jaY]] = blockIndex;
            }
            itemObj.transform.name = "block";
            SetArray.Instance.dAarray[jaX, freeCols[jaY]] = cellState;
        }
        SetArray.Instance.mDes(slot.transform.position, 0, 0);
        freeCols.Clear();
    }
    /// <summary>
    /// jax holds one state-4 count per row step, h selects the current one, and jaX is the row
    /// mAddjieji fills.
    /// </summary>
    public int[] jax;
    public int h;
    public int jaX = 7;
    public void mJax()
    {
        int count = 0;
        for (int i = 0; i < 10; i++)
        {
            if (SetArray.Instance.dAarray[jaX, i] == 4)
            {
                count++;
            }
        }
        // For example, with jaX at 7 and jax[0] at 3, once row 7 holds three state-4 cells,
        // placement moves to row 6 and the next check uses jax[1].
        if (count >= jax[h])
        {
            jaX--;
            h++;
        }
    }


    /// <summary>
    /// Picks a free cell (state 0) uniformly from the whole grid, places obj there, and records
    /// cellState and color for that cell.
    /// </summary>
    public void mSetGameItem添加游戏物体(GameObject obj, string aname, int cellState, int color)
    {
        List<int> freeRows = new List<int>();
        List<int> freeCols = new List<int>();
        // freeRows and freeCols are parallel lists, so the same pick index gives one cell's row
        // and column.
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
        int pick = Random.Range(0, freeRows.Count);
        GameObject slot = GameObject.Find(string.Format("slot{0}", freeRows[pick] * 10 + freeCols[pick]));
        GameObject itemObj = Instantiate(obj);
        itemObj.transform.SetParent(slot.transform);
        // A uBlock sits at z 0; other prefabs sit at z -15 and have their child 2 switched on.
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
        SetArray.Instance.dAarray[freeRows[pick], freeCols[pick]] = cellState;
        SetArray.Instance.mDes(slot.transform.position, 0, 0);
        freeRows.Clear();
        freeCols.Clear();
    }

    /// <summary>
    /// Same as mSetTimeItem添加时间物体, but it also spins and shrinks the piece already in the slot and
    /// destroys it after 1 second.
    /// </summary>
    public void mSetTimeItem添加时间物体1()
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
        // Nothing happens unless more than ten cells are in state 1 and IsDes是否能消除 is 0.
        if (filledRows.Count > 10 && GamePref.sInstance.IsDes是否能消除 == 0)
        {
            int pick = Random.Range(0, filledRows.Count);
            GameObject slot = GameObject.Find(string.Format("slot{0}", filledRows[pick] * 10 + filledCols[pick]));
            GameObject itemObj = Instantiate(timeItem);
            itemObj.transform.SetParent(slot.transform);
            // The new item is appended after the existing children, so GetChild(0) is the piece
            // that was already in the slot.
            slot.transform.GetChild(0).transform.DORotate(new Vector3(0, 0, 90), 0.5f);
            slot.transform.GetChild(0).transform.DOScale(new Vector3(0, 0, 0), 1f);
            Destroy(slot.transform.GetChild(0).gameObject, 1f);
            itemObj.transform.localScale = Vector2.one;
            itemObj.transform.localPosition = new Vector3(0, 0, -30);
            itemObj.name = "+5s";
            // State 5 marks the cell as holding the "+5s" time item.
            SetArray.Instance.dAarray[filledRows[pick], filledCols[pick]] = 5;
            filledRows.Clear();
            filledCols.Clear();
        }
    }


    /// <summary>
    /// Called by mAddTime; it puts a "+5s" item on a random state-1 cell and leaves the existing
    /// piece in place.
    /// </summary>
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
        if (filledRows.Count > 10 && GamePref.sInstance.IsDes是否能消除 == 0)
        {
            int pick = Random.Range(0, filledRows.Count);
            GameObject slot = GameObject.Find(string.Format("slot{0}", filledRows[pick] * 10 + filledCols[pick]));
            GameObject itemObj = Instantiate(timeItem);
            itemObj.transform.SetParent(slot.transform);
            itemObj.transform.localScale = Vector2.one;
            itemObj.transform.localPosition = new Vector3(0, 0, -30);
            itemObj.name = "+5s";
            SetArray.Instance.dAarray[filledRows[pick], filledCols[pick]] = 5;
            filledRows.Clear();
            filledCols.Clear();
        }
    }

    /// <summary>
    /// One blink of the time glow text: it fades out over 0.5 seconds, then fades back in over 0.5
    /// seconds.
    /// </summary>
    public IEnumerator TimeFaGuang()
    {
        timefaguang.DOFade(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        timefaguang.DOFade(1, 0.5f);
    }
}
