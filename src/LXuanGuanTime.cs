/*
 * Builds the timed-mode level-select panel and handles its clicks. It places 80 numbered level
 * buttons across four scroll pages and removes the cover from every button up to the total level
 * count. On a click it records the chosen level in GamePref, picks a new random mode when the
 * level has none yet, and loads the LTimeMode scene. The singleton is looked up by the
 * XuanGuanPanel object name. The grid must be built before the cover pass, because that pass finds
 * buttons by their numeric names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RENLAVO;

public class LXuanGuanTime : MonoBehaviour
{
    private static LXuanGuanTime _instance;

    public static LXuanGuanTime Instance
    {
        get
        {
            if (_instance == null)
                _instance = GameObject.Find("XuanGuanPanel").GetComponent<LXuanGuanTime>();

            return _instance;
        }
    }

    public GameObject BtnObj;

    Text ObjText;

    RectTransform anchorPosition;
    /// <summary>
    /// Sets the panel's offset and size before Start lays out the buttons in its local space.
    /// </summary>
    private void Awake()
    {
        anchorPosition = transform.GetComponent<RectTransform>();
        anchorPosition.anchoredPosition = new Vector2(-1625f, 0f);
        anchorPosition.sizeDelta = new Vector2(3250f, 823f);
    }

    void Start()
    {
        Debug.Log("GQ关卡" + GamePref.sInstance.LGQ关卡);
        Debug.Log("GQ当前关卡" + GamePref.sInstance.LGQ当前关卡);
        Debug.Log("是否重新游戏" + GamePref.sInstance.LIsChongXin是否重新游戏);
        Debug.Log("GQ当前关卡模式" + GamePref.sInstance.LGQ当前关卡模式);
        Debug.Log("GQ图标" + GamePref.sInstance.LGQ图标);
        Debug.Log("GQ总关卡" + GamePref.sInstance.LGQ总关卡);

        // Rewrites every 0 digit in LGQ图标 as 1 and keeps the string's length, so 1020 becomes
        // 1121. A non-digit character makes int.Parse throw.
        for (int i = 0; i < GamePref.sInstance.LGQ图标.Length; i++)
        {
            if (int.Parse(GamePref.sInstance.LGQ图标.Substring(i, 1)) == 0)
            {
                GamePref.sInstance.LGQ图标 = GamePref.sInstance.LGQ图标.Substring(0, i) + "1" + GamePref.sInstance.LGQ图标.Substring(i + 1, (GamePref.sInstance.LGQ图标.Length) - (i + 1));
            }
        }

        mSet设置界面();
        mSet设置按钮遮罩();
    }

    /// <summary>
    /// Each button's name and label are k*4 + i + 1 + j*20. Numbers therefore run across a row of
    /// four, then down five rows, then on to the next page. For example, page j=1, column i=2, row
    /// k=3 gives 35, placed at local x -595, y -120.
    /// </summary>
    public void mSet设置界面()//绑小按钮在scrollrect上，4*5*4
    {
        int Lindex = 0;
        for (int j = 0; j < 4; j++)
        {
            for (int i = 0; i < 4; i++)
            {
                for (int k = 0; k < 5; k++)
                {
                    GameObject obj = Instantiate(BtnObj);
                    obj.transform.SetParent(transform);
                    obj.transform.localPosition = new Vector3(-1545 + 140 * i + 670 * j, 300 - 140 * k, 0);
                    obj.transform.localScale = new Vector2(1, 1);
                    obj.transform.name = string.Format("{0}", (k * 4 + (i + 1)) + (j * 20));
                    // The label is the first child of the button's first child, and a prefab
                    // without that nesting throws here.
                    ObjText = obj.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
                    ObjText.text = string.Format("{0}", (k * 4 + (i + 1)) + (j * 20));
                }
                Lindex++;
            }
        }
    }

    public void mSet设置按钮遮罩()//通过关的蒙板取消，第一个关卡自动通过
    {
        int totalLevels = GamePref.sInstance.LGQ总关卡;

        // Levels 1 through LGQ总关卡 lose their second child, which is the cover; a total of 0
        // uncovers nothing. GameObject.Find returns the first active object with that name
        // anywhere in the scene.
        for (int i = 1; i < totalLevels + 1; i++)
        {
            GameObject levelBtn = GameObject.Find(string.Format("{0}", i));

            if (levelBtn != null)
            {
                levelBtn.transform.GetChild(1).gameObject.SetActive(false);
            }

        }
    }

    public void mButtonClick()
    {
        // The selected button's name is its level number, as set when the grid was built.
        string text = EventSystem.current.currentSelectedGameObject.GetComponent<Transform>().name;

        Debug.Log(GamePref.sInstance.LGQ关卡);
        Debug.Log(GamePref.sInstance.LGQ当前关卡);

        GamePref.sInstance.LGQ当前关卡 = int.Parse(text);
        // m随机关卡 appends one mode digit per new level, so the length of LGQ关卡 counts the levels
        // that already have a mode. Example with "312": a click on 3 sets the replay flag unless
        // the total is 1. A click on 4 draws a mode and appends it. A click on 2 sets the replay
        // flag.
        if (GamePref.sInstance.LGQ关卡.Length == GamePref.sInstance.LGQ当前关卡)
        {
            if (GamePref.sInstance.LGQ总关卡 == 1)
            {

            }
            else
            {
                GamePref.sInstance.LIsChongXin是否重新游戏 = 1;
            }
        }
        else if (GamePref.sInstance.LGQ关卡.Length < GamePref.sInstance.LGQ当前关卡)
        {
            m随机关卡();
        }
        else
        {
            GamePref.sInstance.LIsChongXin是否重新游戏 = 1;
        }

        Debug.Log(GamePref.sInstance.LGQ当前关卡);
        Debug.Log(GamePref.sInstance.LGQ当前关卡模式);

        DDLoadLevel.LoadRoot("LTimeMode");

    }

    public void m随机关卡()
    {
        // Random.Range with ints excludes the top, so the mode is 1 to 4. A draw equal to the
        // current mode is redrawn by recursion, so the new mode always differs from the previous
        // one.
        int sjgq = UnityEngine.Random.Range(1, 5);
        if (GamePref.sInstance.LGQ当前关卡模式 == sjgq)
        {
            m随机关卡();
        }
        else
        {
            GamePref.sInstance.LGQ当前关卡模式 = sjgq;
            GamePref.sInstance.LGQ关卡 = string.Format("{0}{1}", GamePref.sInstance.LGQ关卡, sjgq);
        }

    }

    public void mBack()
    {
        DDLoadLevel.LoadRoot("Main");
    }
}
