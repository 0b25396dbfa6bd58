/*
 * Sets up one level-select entry from saved progress. The parent's name is the level number. The
 * progress string, LNGQ图标 when JOrL判断矩形六边形 is 1 and NGQ图标 otherwise, holds one digit per finished
 * level. Three kinds of level get their first child shown and a Button added at run time: finished
 * levels, level 1 when the string is empty, and the next level within the total. That Button plays
 * a click sound and hands the click to NPageView or LNPageView. Every other level gets no Button
 * and cannot be clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using RENLAVO;

public class NxuanGuan : MonoBehaviour
{
    Button btn;

    void Awake()
    {

    }


    void Start()
    {
        // Copies the parent's name onto this object; every int.Parse(name) below reads it, so a
        // non-numeric parent name throws.
        name = transform.parent.name;
        if (GamePref.sInstance.JOrL判断矩形六边形 == 1)
        {
            if (GamePref.sInstance.LNGQ图标.Length >= int.Parse(name))
            {
                // The digit at index level-1 picks the stars. A 1 shows the second child and hides
                // the third, a 2 does the reverse, and 0 or any other digit shows only the first
                // child. With "120", level 1 shows child 1, level 2 shows child 2, and level 3
                // shows neither.
                if (int.Parse(GamePref.sInstance.LNGQ图标.Substring(int.Parse(name) - 1, 1)) == 0)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (int.Parse(GamePref.sInstance.LNGQ图标.Substring(int.Parse(name) - 1, 1)) == 1)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(2).gameObject.SetActive(false);
                }
                else if (int.Parse(GamePref.sInstance.LNGQ图标.Substring(int.Parse(name) - 1, 1)) == 2)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(1).gameObject.SetActive(false);
                    transform.GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }

                // The Button is added here, so the prefab carries none; the listener wraps
                // OnButtonClick in a delegate.
                gameObject.AddComponent<Button>();
                btn = GetComponent<Button>();
                btn.onClick.AddListener(delegate ()
                {
                    OnButtonClick();
                });
            }
            else if (GamePref.sInstance.LNGQ图标.Length == 0 && int.Parse(name) == 1)
            {
                transform.GetChild(0).gameObject.SetActive(true);

                gameObject.AddComponent<Button>();
                btn = GetComponent<Button>();
                btn.onClick.AddListener(delegate ()
                {
                    OnButtonClick();
                });
            }
            else if (GamePref.sInstance.LNGQ图标.Length == int.Parse(name) - 1 && int.Parse(name) <= GamePref.sInstance.LNGQ总关卡)
            {
                transform.GetChild(0).gameObject.SetActive(true);

                gameObject.AddComponent<Button>();
                btn = GetComponent<Button>();
                btn.onClick.AddListener(delegate ()
                {
                    OnButtonClick();
                });
            }
        }
        else
        {
            // Same rules as the branch above, read from NGQ图标 and NGQ总关卡.
            if (GamePref.sInstance.NGQ图标.Length >= int.Parse(name))
            {
                if (int.Parse(GamePref.sInstance.NGQ图标.Substring(int.Parse(name) - 1, 1)) == 0)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (int.Parse(GamePref.sInstance.NGQ图标.Substring(int.Parse(name) - 1, 1)) == 1)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(2).gameObject.SetActive(false);
                }
                else if (int.Parse(GamePref.sInstance.NGQ图标.Substring(int.Parse(name) - 1, 1)) == 2)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(1).gameObject.SetActive(false);
                    transform.GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }

                gameObject.AddComponent<Button>();
                btn = GetComponent<Button>();
                btn.onClick.AddListener(delegate ()
                {
                    OnButtonClick();
                });
            }
            else if (GamePref.sInstance.NGQ图标.Length == 0 && int.Parse(name) == 1)
            {
                Debug.Log(123);
                transform.GetChild(0).gameObject.SetActive(true);

                gameObject.AddComponent<Button>();
                btn = GetComponent<Button>();
                btn.onClick.AddListener(delegate ()
                {
                    OnButtonClick();
                });
            }
            else if (GamePref.sInstance.NGQ图标.Length == int.Parse(name) - 1 && int.Parse(name) <= GamePref.sInstance.NGQ总关卡)
            {
                transform.GetChild(0).gameObject.SetActive(true);

                gameObject.AddComponent<Button>();
                btn = GetComponent<Button>();
                btn.onClick.AddListener(delegate ()
                {
                    OnButtonClick();
                });
            }
        }

    }

    /// <summary>
    /// 按钮一通点击事件
    /// </summary>
    private void OnButtonClick()
    {
        GamePool.SpawnAS点击按钮声音();
        // JOrL判断矩形六边形 picks which page view receives the click through its mButtonClick.
        if (GamePref.sInstance.JOrL判断矩形六边形 == 0)//矩形
        {
            NPageView.Instance.mButtonClick();
        }
        else//六边形
        {
            LNPageView.Instance.mButtonClick();
        }

    }
}
