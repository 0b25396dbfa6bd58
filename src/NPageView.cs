/*
 * Lists 120 levels across six pages for the N-prefixed GamePref progress and loads EndlessMode for
 * the picked one. Start clears the replay flag, rewrites the icon string NGQ图标 to fit the unlocked
 * count NGQ总关卡, builds the buttons, and then finds unlocked ones by their numeric names to hide
 * child 1. mButtonClick turns the selected button's name into NGQ当前关卡 and, depending on how far
 * NGQ关卡 reaches, appends a mode digit or marks a replay.
 */
using System;
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NPageView : MonoBehaviour
{
    private static NPageView _instance;

    /// <summary>
    /// Template instantiated for each level button; it must have a Text under child 0 and a child 1
    /// overlay.
    /// </summary>
    public GameObject BtnObj;
    private Text ObjText;

    /// <summary>
    /// Finds xuanguanGam on first access and caches its NPageView; a destroyed cached object
    /// compares as null, so the search runs again.
    /// </summary>
    public static NPageView Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("xuanguanGam").GetComponent<NPageView>();
            }

            return _instance;
        }
    }

    private void Start()
    {
        // Starts at 0 on every entry to this scene; only mButtonClick sets it to 1.
        GamePref.sInstance.NIsChongXin是否重新游戏 = 0;

        if (GamePref.sInstance.NGQ总关卡 < 120 && GamePref.sInstance.NGQ图标.Length > 0)
        {
            for (int i = 0; i < GamePref.sInstance.NGQ图标.Length; i++)
            {
                // Turns each 0 except the final character into 2, for example "1000" into "1220".
                if (i != GamePref.sInstance.NGQ图标.Length - 1 && int.Parse(GamePref.sInstance.NGQ图标.Substring(i, 1)) == 0)
                {
                    GamePref.sInstance.NGQ图标 = GamePref.sInstance.NGQ图标.Substring(0, i) + "2"
                                               + GamePref.sInstance.NGQ图标.Substring(i + 1, GamePref.sInstance.NGQ图标.Length - (i + 1));
                }
            }
        }

        if (GamePref.sInstance.NGQ总关卡 < 120 && GamePref.sInstance.NGQ图标.Length > 0)
        {
            if (GamePref.sInstance.NGQ图标.Length == GamePref.sInstance.NGQ总关卡)
            {
                if (GamePref.sInstance.NGQ图标.Substring(GamePref.sInstance.NGQ图标.Length - 1, 1) != "0")
                {
                    GamePref.sInstance.NGQ图标 = GamePref.sInstance.NGQ图标.Substring(0, GamePref.sInstance.NGQ图标.Length - 1) + "0";
                }
            }
            else if (GamePref.sInstance.NGQ图标.Length > GamePref.sInstance.NGQ总关卡)
            {
                // An icon string longer than the level count is cut to NGQ总关卡 - 1 characters plus
                // "0", giving exactly NGQ总关卡 icons.
                GamePref.sInstance.NGQ图标 = GamePref.sInstance.NGQ图标.Substring(0, GamePref.sInstance.NGQ总关卡 - 1) + "0";
            }
        }

        mSet设置界面();
        mSet设置按钮遮罩();
    }

    public void mSet设置界面()
    {
        DDPageView mDDPageView = GameObject.Find("Scroll View").GetComponent<DDPageView>();
        // The page count is set before the layout refresh and before sub-pages are fetched by
        // index 0 to 5.
        mDDPageView.mPageCount页数 = 6;
        mDDPageView.UpdatePageViewLayout修改了属性后更新外观();

        for (int i = 0; i < mDDPageView.mPageCount页数; i++)
        {
            var page = mDDPageView.GetSubPage取子页(i);

            RENLAVO.DDLog.Log(page);
            int a = 0;

            for (int ii = 0; ii < 4; ii++)
            {
                for (int ij = 0; ij < 5; ij++)
                {
                    var obj = Instantiate(BtnObj);
                    obj.transform.SetParent(page);
                    // Four columns 140 apart from x -210 and five rows 140 apart from y 300 fill
                    // each page.
                    obj.transform.localPosition = new Vector3(-210 + 140 * ii, 300 - 140 * ij, 0);
                    obj.transform.localScale    = new Vector2(1, 1);
                    // Names are level numbers, e.g. page 5, column 0, row 4 gives 16+0+1+100 =
                    // 117.
                    obj.transform.name          = string.Format("{0}", ij * 4 + ii + 1 + i * 20);

                    ObjText      = obj.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
                    ObjText.text = string.Format("{0}", ij * 4 + ii + 1 + i * 20);
                }

                a++;
            }
        }
    }

    // 设置按钮是否能点击
    public void mSet设置按钮遮罩()
    {
        int totalLevels = GamePref.sInstance.NGQ总关卡;

        for (int i = 1; i < totalLevels + 1; i++)
        {
            // Only levels 1 to NGQ总关卡 are searched, so buttons beyond the unlocked count keep
            // their overlay.
            GameObject levelBtn = GameObject.Find(string.Format("{0}", i));

            if (levelBtn != null)
            {
                levelBtn.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    //按钮事件
    public void mButtonClick()
    {
        string name = EventSystem.current.currentSelectedGameObject.GetComponent<Transform>().name;

        GamePref.sInstance.NGQ当前关卡 = int.Parse(name);
        Debug.Log(GamePref.sInstance.NGQ关卡);
        Debug.Log(GamePref.sInstance.NGQ当前关卡);

        // With "312" stored, clicking level 3 is a replay unless the total is 1, clicking 1 or 2
        // is a replay, and clicking 4 or more adds one digit.
        if (GamePref.sInstance.NGQ关卡.Length == GamePref.sInstance.NGQ当前关卡)
        {
            if (GamePref.sInstance.NGQ总关卡 == 1)
            {
            }
            else
            {
                GamePref.sInstance.NIsChongXin是否重新游戏 = 1;
            }
        }
        else if (GamePref.sInstance.NGQ关卡.Length < GamePref.sInstance.NGQ当前关卡)
        {
            m随机关卡();
        }
        else
        {
            GamePref.sInstance.NIsChongXin是否重新游戏 = 1;
        }

        DDLoadLevel.LoadRoot("EndlessMode");
    }

    //打开所有关卡
    public void AllGuan打开所有关卡()
    {
        // Each of the 120 passes adds at most one character to each string, which is enough to
        // reach 120 from empty.
        for (int i = 0; i < 120; i++)
        {
            if (GamePref.sInstance.NGQ关卡.Length < 120) m随机关卡();
            if (GamePref.sInstance.NGQ图标.Length < 120) GamePref.sInstance.NGQ图标 = string.Format("{0}{1}", GamePref.sInstance.NGQ图标, 0);
        }

        GamePref.sInstance.NGQ总关卡 = 120;
    }


    /**
     * NGQ关卡为各关卡随机模式数字组成的字符串
     *
     * 随机一个模式数字n
     *
     * 如果n == NGQ当前关卡模式 再递归该函数,直到n != NGQ当前关卡模式
     *
     *  否则
     *
     * 将n赋值给NGQ当前关卡模式
     *
     * 并且将n追加到NGQ关卡
     */
    public void m随机关卡()
    {
        // Yields 1, 2 or 3 and retries while equal to NGQ当前关卡模式, so the appended digit changes the
        // mode.
        int n = UnityEngine.Random.Range(1, 4);

        if (GamePref.sInstance.NGQ当前关卡模式 == n)
        {
            m随机关卡();
        }
        else
        {
            GamePref.sInstance.NGQ当前关卡模式 = n;
            GamePref.sInstance.NGQ关卡         = string.Format("{0}{1}", GamePref.sInstance.NGQ关卡, n);
        }
    }
}
