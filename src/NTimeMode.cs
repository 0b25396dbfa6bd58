using RENLAVO;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NTimeMode : MonoBehaviour
{
    private static NTimeMode _instance;
    public NSlotMode slotMode;
    public GameObject timeItem;
    public Text timeText;

    public GameObject[] ublock;
    public GameObject[] block;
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
        guanqia = int.Parse(GamePref.sInstance.NGQ关卡.Substring(GamePref.sInstance.NGQ当前关卡 - 1, 1));
        switch (guanqia)
        {
            case 1:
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
        targetbg.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 1f / Screen.height / 0.5625f * 750f, 100);
        StartCoroutine(TargetTimer());
    }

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
            isTimeOver = true;
        }
    }

    void Update()
    {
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
        mSetGameItem添加游戏物体(ublock[0], "uBlock", 4, 6);
    }

    public void mAddBlock()
    {
        int aran = Random.Range(0, 6);
        mSetGameItem添加游戏物体(block[aran], "Block", 3, aran);
    }

    public void mAddjieji()
    {
        int aran = Random.Range(0, 6);
        mJax();
        List<int> jetarN = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            if (SetArray.Instance.dAarray[jaX, i] == 0)
            {
                jetarN.Add(i);
            }
        }
        if (jetarN.Count == 0) return;
        jaY = Random.Range(0, jetarN.Count);
        GameObject gb;
        string aname = string.Empty;
        int aran1 = Random.Range(3, 5);
        if (aran1 == 3)
        {
            gb = block[aran];
            aname = "Block";
        }
        else
        {
            gb = ublock[0];
            aname = "uBlock";
        }
        GameObject gb1 = GameObject.Find(string.Format("slot{0}", jaX * 10 + jetarN[jaY]));
        if (gb1 != null)
        {
            GameObject block = Instantiate(gb);
            block.transform.SetParent(gb1.transform);
            if (gb == ublock[0])
            {
                block.transform.localScale = new Vector3(1, 1, 1);
                block.transform.localPosition = new Vector3(0, 0, 0);
                block.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
                SetArray.Instance.CAarray[jaX, jetarN[jaY]] = 6;
            }
            else
            {
                block.transform.localPosition = new Vector3(0, 0, -15);
                block.transform.localScale = new Vector3(1, 1, 1);
                block.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
                block.transform.GetChild(2).gameObject.SetActive(true);
                SetArray.Instance.CAarray[jaX, jetarN[jaY]] = aran;
            }
            block.transform.name = "block";
            SetArray.Instance.dAarray[jaX, jetarN[jaY]] = aran1;
        }
        SetArray.Instance.mDes(gb1.transform.position, 0, 0);
        jetarN.Clear();
    }
    public int[] jax;
    public int h;
    public int jaX = 7;
    public void mJax()
    {
        int jax1 = 0;
        for (int i = 0; i < 10; i++)
        {
            if (SetArray.Instance.dAarray[jaX, i] == 4)
            {
                jax1++;
            }
        }
        if (jax1 >= jax[h])
        {
            jaX--;
            h++;
        }
    }


    public void mSetGameItem添加游戏物体(GameObject obj, string aname, int index, int ran)
    {
        List<int> forx = new List<int>();
        List<int> foryy = new List<int>();
        for (int x = 0; x < 10; x++)
        {
            for (int y = 0; y < 10; y++)
            {
                if (SetArray.Instance.dAarray[x, y] == 0)
                {
                    forx.Add(x);
                    foryy.Add(y);
                }
            }
        }
        int fory = Random.Range(0, forx.Count);
        GameObject gb = GameObject.Find(string.Format("slot{0}", forx[fory] * 10 + foryy[fory]));
        GameObject block = Instantiate(obj);
        block.transform.SetParent(gb.transform);
        if (obj == ublock[0])
        {
            block.transform.localScale = new Vector3(1, 1, 1);
            block.transform.localPosition = new Vector3(0, 0, 0);
            block.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
            SetArray.Instance.CAarray[forx[fory], foryy[fory]] = ran;
        }
        else
        {
            block.transform.localPosition = new Vector3(0, 0, -15);
            block.transform.localScale = new Vector3(1, 1, 1);
            block.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
            block.transform.GetChild(2).gameObject.SetActive(true);
            SetArray.Instance.CAarray[forx[fory], foryy[fory]] = ran;
        }
        block.transform.name = "block";
        SetArray.Instance.dAarray[forx[fory], foryy[fory]] = index;
        SetArray.Instance.mDes(gb.transform.position, 0, 0);
        forx.Clear();
        foryy.Clear();
    }

    public void mSetTimeItem添加时间物体1()
    {
        List<int> forx = new List<int>();
        List<int> foryy = new List<int>();
        for (int x = 0; x < 10; x++)
        {
            for (int y = 0; y < 10; y++)
            {
                if (SetArray.Instance.dAarray[x, y] == 1)
                {
                    forx.Add(x);
                    foryy.Add(y);
                }
            }
        }
        if (forx.Count > 10 && GamePref.sInstance.IsDes是否能消除 == 0)
        {
            int fory = Random.Range(0, forx.Count);
            GameObject gb1 = GameObject.Find(string.Format("slot{0}", forx[fory] * 10 + foryy[fory]));
            GameObject addTime = Instantiate(timeItem);
            addTime.transform.SetParent(gb1.transform);
            gb1.transform.GetChild(0).transform.DORotate(new Vector3(0, 0, 90), 0.5f);
            gb1.transform.GetChild(0).transform.DOScale(new Vector3(0, 0, 0), 1f);
            Destroy(gb1.transform.GetChild(0).gameObject, 1f);
            addTime.transform.localScale = Vector2.one;
            addTime.transform.localPosition = new Vector3(0, 0, -30);
            addTime.name = "+5s";
            SetArray.Instance.dAarray[forx[fory], foryy[fory]] = 5;
            forx.Clear();
            foryy.Clear();
        }
    }


    public void mSetTimeItem添加时间物体()
    {
        List<int> forx = new List<int>();
        List<int> foryy = new List<int>();
        for (int x = 0; x < 10; x++)
        {
            for (int y = 0; y < 10; y++)
            {
                if (SetArray.Instance.dAarray[x, y] == 1)
                {
                    forx.Add(x);
                    foryy.Add(y);
                }
            }
        }
        if (forx.Count > 10 && GamePref.sInstance.IsDes是否能消除 == 0)
        {
            int fory = Random.Range(0, forx.Count);
            GameObject gb1 = GameObject.Find(string.Format("slot{0}", forx[fory] * 10 + foryy[fory]));
            GameObject addTime = Instantiate(timeItem);
            addTime.transform.SetParent(gb1.transform);
            addTime.transform.localScale = Vector2.one;
            addTime.transform.localPosition = new Vector3(0, 0, -30);
            addTime.name = "+5s";
            SetArray.Instance.dAarray[forx[fory], foryy[fory]] = 5;
            forx.Clear();
            foryy.Clear();
        }
    }

    public IEnumerator TimeFaGuang()
    {
        timefaguang.DOFade(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        timefaguang.DOFade(1, 0.5f);
    }
}
