/*
 * Persistent scene object that grants the multi-clear item with an animation, keeps the item count
 * labels and their ad icons in step with the stored counts, limits which of three items may be
 * clicked, and on a first ad-rewarded use marks a random occupied board cell with a pointer.
 * IsLookAd是否看广告 starts GetDaoju and prepares the rectangular board (SetArray/SlotPanel) or the
 * hexagonal board (LSetArray/LSlotPanel) for item use, then may schedule CreateShouzhi4 or
 * CreateShouzhi6. GetDaoju blocks board clicks through isClick道具动画前不能点击棋子 until its animation
 * ends, then calls daojuTextUpdate. IsCan能否同时点击物体 and AllCanClick share the three clickitem flags.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using RENLAVO;
using System;
using UnityEngine.UI;

public class DontDestroy : MonoBehaviour 
{
    /// <summary>
    /// Instance fills this on first access by finding the scene object named "DontDestroy", so that
    /// object must exist and carry this component.
    /// </summary>
    static DontDestroy _instance;
    public GameObject signBtn;
    public GameObject signBtn1;

    public GameObject daojuduo;
    
    public GameObject shouzhi;

    public GameObject duoxiaoPrefab;

    public Text duoxiaoText多消道具文本;
    public Text danxiaoText单消道具本文;
    public GameObject duoAd;
    public GameObject danAd;
    /// <summary>
    /// Scratch counter for the cell scans in IsLookAd是否看广告; because it is a field, every exit path
    /// resets it to 0 so the next scan starts from zero.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Position of the chosen cell among the qualifying cells, drawn in IsLookAd是否看广告.
    /// </summary>
    private int pick;
    public bool clickitem1 = true;
    public bool clickitem2 = true;
    public bool clickitem3 = true;
    public bool isClick道具动画前不能点击棋子 = true;

    public bool isshibai已经失败 = false;
    public static DontDestroy Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("DontDestroy").GetComponent<DontDestroy>();
            }
            return _instance;
        }
    }
	void Start ()
    {
        // Keeps this object alive across scene loads, so its references and flags persist between
        // the game and result scenes.
        DontDestroyOnLoad(this.gameObject);
        isshibai已经失败 = false;
        isClick道具动画前不能点击棋子 = true;
    }

    public void MainPanelmSignIn改变签到颜色()
    {
        if (GamePref.sInstance.IsSignIn签到图标变暗 == 0)
        {
            signBtn.gameObject.SetActive(true);
            signBtn1.gameObject.SetActive(false);
        }
        else
        {
            signBtn.gameObject.SetActive(false);
            signBtn1.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 同时点击两个物体
    /// </summary>
    /// <param name="aone"></param>
    /// <returns></returns>
    public bool IsCan能否同时点击物体(int aone)
    {
        bool canClick = true;
        // Claims one of three items. If item aone's flag is still true, it becomes the only true
        // flag and true is returned, and a later call for another index returns false until
        // AllCanClick. Example: IsCan(0) gives true and flags (T,F,F); IsCan(2) then gives false;
        // IsCan(0) again gives true. Indices outside 0–2 return true and change nothing.
        switch (aone)
        {
            case 0:
                if (!clickitem1)
                {
                    canClick = false;
                }
                else
                {
                    clickitem1 = true;
                    clickitem2 = false;
                    clickitem3 = false;
                    canClick = true;
                }
                break;
            case 1:
                if (!clickitem2)
                {
                    return false;
                }
                else
                {
                    clickitem1 = false;
                    clickitem2 = true;
                    clickitem3 = false;
                    canClick = true;
                }
                
                break;
            case 2:
                if(!clickitem3)
                {
                    canClick = false;
                }
               else
                   {
                    clickitem1 = false;
                    clickitem2 = false;
                    clickitem3 = true;
                    canClick = true;
                }
                break;
        }
        return canClick;
    }
    public void AllCanClick()
    {
        // Releases the claim made by IsCan能否同时点击物体, so any of the three items can be claimed
        // again.
        clickitem1 = true;
        clickitem2 = true;
        clickitem3 = true;
    }
    /// <summary>
    /// 道具是否看广告
    /// </summary>
    public void IsLookAd是否看广告()
    {
        // A JOrL判断矩形六边形 value of 0 selects the rectangular board and its SetArray/SlotPanel
        // singletons; any other value uses the hexagonal LSetArray/LSlotPanel ones.
        if (GamePref.sInstance.JOrL判断矩形六边形 == 0)
        {
            Debug.Log(123);
            StartCoroutine(GetDaoju());
            GamePref.sInstance.TimePause = 1;
            SetArray.Instance.isTimeModeOver = false;

            SetArray.Instance.isClick = true;
            SetArray.Instance.DaoJuMaskDan.SetActive(true);
            // Moves the multi-clear item UI last among its siblings so it draws over the
            // single-clear UI, which is moved first.
            SetArray.Instance.DaoJuUIDuo.transform.SetAsLastSibling();
            SetArray.Instance.DaoJuUIDan.transform.SetAsFirstSibling();
            SlotPanel.Instance.DaoJu棋盘上升();
            // A duration of 0 applies the Z offset at once instead of tweening it.
            daojuduo.transform.DOLocalMoveZ(-100, 0);
            SetArray.Instance.daojuNum = 1;
            // On the first ad-rewarded use, picks an occupied cell uniformly at random. The first
            // pass counts cells equal to 1 in the 10×10 grid, and the second walks them in the
            // same order until it reaches the pick-th one. Example: with 5 qualifying cells and
            // pick 3, the fourth cell met gets the pointer. With no qualifying cell,
            // Random.Range(0, 0) gives 0, no cell matches, and no pointer is made.
            if (GamePref.sInstance.Is第一次看广告使用道具 == 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        if (SetArray.Instance.dAarray[i, j] == 1)
                        {
                            count += 1;
                        }
                    }
                }
                pick = UnityEngine.Random.Range(0, count);
                count = 0;
                for (int i = 0; i < 10; i++)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        if (SetArray.Instance.dAarray[i, j] == 1)
                        {

                            if (count == pick)
                            {
                                count = 0;
                                // Slot names are row-major with 10 per row, so cell (2, 3) becomes
                                // "slot23".
                                StartCoroutine(CreateShouzhi4(i, j));
                                return;
                            }
                            count += 1;
                        }
                    }
                }
                count = 0;
            }
        }
        else
        {
            Debug.Log(1123);
            StartCoroutine(GetDaoju());
            GamePref.sInstance.TimePause = 1;
            LSetArray.Instance.isTimeModeOver = false;
            LSetArray.Instance.isClick = true;
            LSetArray.Instance.DaoJuMask.SetActive(true);
            LSetArray.Instance.DaoJuUIDuo.transform.SetAsLastSibling();
            LSetArray.Instance.DaoJuUIDan.transform.SetAsFirstSibling();
            LSlotPanel.Instance.DaoJu棋盘上升();
            daojuduo.transform.DOLocalMoveZ(-100, 0);
            LSetArray.Instance.daojuNum = 1;
            if (GamePref.sInstance.Is第一次看广告使用道具 == 0)
            {
                for (int i = 0; i < 13; i++)
                {
                    for (int j = 0; j < 25; j++)
                    {
                        // A hex cell counts as occupied when its value is neither 0 nor 12,
                        // scanned over a 13×25 grid.
                        if (LSetArray.Instance.dAarray[i, j] != 12 && LSetArray.Instance.dAarray[i, j] != 0)
                        {
                            count += 1;
                        }
                    }
                }
                pick = UnityEngine.Random.Range(0, count);
                count = 0;
                for (int i = 0; i < 13; i++)
                {
                    for (int j = 0; j < 25; j++)
                    {
                        if (LSetArray.Instance.dAarray[i, j] != 12 && LSetArray.Instance.dAarray[i, j] != 0)
                        {

                            if (count == pick)
                            {
                                count = 0;
                                // The hex slot index is i*25+j, so cell (2, 3) becomes "slot53".
                                StartCoroutine(CreateShouzhi6(i, j));
                                return;
                            }
                            count += 1;
                        }
                    }
                }
                count = 0;
            }
        }
    }
    IEnumerator CreateShouzhi6(int i, int j)
    {
        Debug.Log(999);
        // The 1.4 s wait overlaps GetDaoju's animation, and the slot must be findable by name when
        // the wait ends.
        yield return new WaitForSeconds(1.4f);
        Debug.Log(888);
        GameObject slot = GameObject.Find(string.Format("slot{0}", (i * 25) + j));

        GameObject go = Instantiate(shouzhi);
        go.transform.SetParent(slot.transform);
        go.transform.localPosition = new Vector3(28.53f, -21.73f, -140f);
        go.transform.localScale = Vector3.one;
        go.transform.name = string.Format("shouzhi");
    }

    IEnumerator CreateShouzhi4(int i, int j)
    {
        yield return new WaitForSeconds(1.4f);
        GameObject slotgo = GameObject.Find(string.Format("slot{0}", i * 10 + j));
        Debug.Log(slotgo.transform.name);
        GameObject go = Instantiate(shouzhi);
        go.transform.SetParent(slotgo.transform);
        go.transform.localPosition = new Vector3(25, -15f, -140f);
        go.transform.localScale = Vector3.one;
        go.transform.name = string.Format("shouzhi");
    }
    void Update ()
    {
        // Pressing 1 plays the item-grant animation directly, without touching any board state or
        // item count.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            StartCoroutine(GetDaoju());
        }
	}
    /// <summary>
    /// Timeline: the prefab grows from 0 to 1.2 over 0.7 s and holds until 1 s. It then flies to
    /// daojuduo at Z −5 while shrinking over 0.3 s. After another 0.25 s daojuduo pulses to 0.8,
    /// and 0.2 s later board clicks are unblocked, the labels refresh and daojuduo scales back to
    /// 1. Board clicks stay blocked for about 1.45 s.
    /// </summary>
    private IEnumerator GetDaoju()
    {
        isClick道具动画前不能点击棋子 = false;
        GameObject go = Instantiate(duoxiaoPrefab);
        go.transform.SetParent(this.transform);
        go.transform.localScale = Vector3.zero;
        go.transform.DOScale(Vector3.one * 1.2f, 0.7f).SetEase(Ease.OutBack, 3f);
        GamePool.Get获取道具();
        yield return new WaitForSeconds(1f);
        go.transform.DOMove(new Vector3(daojuduo.transform.position.x, daojuduo.transform.position.y, -5f), 0.3f);
        go.transform.DOScale(Vector3.one * 0.5f, 0.3f);
        Destroy(go.gameObject, 0.3f);
        yield return new WaitForSeconds(0.25f);
        daojuduo.transform.DOScale(Vector3.one * 0.8f, 0.2f);
        GamePool.Get获取道具1();
        yield return new WaitForSeconds(0.2f);
        isClick道具动画前不能点击棋子 = true;
        daojuTextUpdate();
        daojuduo.transform.DOScale(Vector3.one, 0.2f);
    }

    public void daojuTextUpdate()
    {
        // The labels are only refreshed when SceneName is not "main".
        if (GamePref.sInstance.SceneName != "main")
        {
            danxiaoText单消道具本文.text = GamePref.sInstance.DaoJu单消道具.ToString();
            duoxiaoText多消道具文本.text = GamePref.sInstance.DaoJu多消道具.ToString();
            // For each item, a count of zero or less hides the number label and shows that item's
            // ad icon in its place. A positive count shows the number and hides the icon.
            if (GamePref.sInstance.DaoJu多消道具 <= 0)
            { 
                duoxiaoText多消道具文本.gameObject.SetActive(false);
                 duoAd.SetActive(true);
            }
            else
            {
                duoxiaoText多消道具文本.gameObject.SetActive(true);
                duoxiaoText多消道具文本.text = GamePref.sInstance.DaoJu多消道具.ToString();

                duoAd.SetActive(false);
            }
            if (GamePref.sInstance.DaoJu单消道具 <= 0)
            {
                danxiaoText单消道具本文.gameObject.SetActive(false);
                danAd.SetActive(true);
            }
            else
            {
                danxiaoText单消道具本文.gameObject.SetActive(true);
                danxiaoText单消道具本文.text = GamePref.sInstance.DaoJu单消道具.ToString();
                danAd.SetActive(false);
            }
        }
    }
}
