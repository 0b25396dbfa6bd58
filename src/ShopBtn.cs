/*
 * Runs the shop panel. It slides the panel in and fills the two price labels from DDIap. It adds
 * items to the GamePref counts after a successful purchase or a completed reward ad. Each grant
 * spawns a copy of one of the get1–get4 prefabs under ShopPanel, and the copy floats up and is
 * destroyed after 2 seconds. The copies are kept in daojuitem so CloseBtn can destroy those still
 * on screen before the panel slides out and the scene is popped.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using RENLAVO;
using System.Collections.Generic;

public class ShopBtn : MonoBehaviour
{
    public Text buyText;
    /// <summary>
    /// Cached in Start and tweened again by CloseBtn, so Start must have run before CloseBtn is
    /// pressed.
    /// </summary>
    private RectTransform pos; //一个利用RictT返回值来实现自动退出
    public GameObject get1;//item
    public GameObject get2;//item
    public GameObject get3;//item
    public GameObject get4;//item
    /// <summary>
    /// Entries are only ever added, never removed, so it holds every copy spawned since the panel
    /// opened.
    /// </summary>
    List<GameObject> daojuitem = new List<GameObject>();//点击购买刷新函数的list
    void Start()
    {

        pos = transform.GetComponent<RectTransform>();
        pos.DOMoveY(0, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
        GamePool.Kuang框进出();

        // Both labels are filled only when HasProductInfo is true; otherwise they keep the text
        // the scene gives them.
        if (DDIap.sInstance.HasProductInfo())
            GameObject.Find("/Canvas/ShopPanel/Panel/jiage1/Text").GetComponent<Text>().text = DDIap.sInstance.GetProductPrice("item01");
        if (DDIap.sInstance.HasProductInfo())
            GameObject.Find("/Canvas/ShopPanel/Panel/jiage2/Text").GetComponent<Text>().text = DDIap.sInstance.GetProductPrice("item02");
    }


    public void CloseBtn关闭按钮()
    {


        GamePool.Kuang框进出();
        MainPanelButton.is是否能点击为了避免一块按下出错 = true;
        DDLoadLevel.LoadRoot("main");

    }
    public void BuyBtn单消()
    {
        GamePool.SpawnAS点击按钮声音();
        // The grant runs only inside the callback and only when errInfo is null or empty; a
        // failure is logged and nothing is added. A successful item01 purchase adds 4.
        DDIap.sInstance.Buy("item01",
          (string aItemID, string errInfo) => {
              if (!string.IsNullOrEmpty(errInfo))
              {
                  DDLog.LogError(errInfo);
                  return;
              }
              GamePref.sInstance.DaoJu单消道具 += 4;
              GetItem签到获取道具(get1);
              DontDestroy.Instance.daojuTextUpdate();
          });
    }
    public void BuyBtn多消()
    {
        GamePool.SpawnAS点击按钮声音();
        DDIap.sInstance.Buy("item02",
          (string aItemID, string errInfo) => {
              if (!string.IsNullOrEmpty(errInfo))
              {
                  DDLog.LogError(errInfo);
                  return;
              }
              GamePref.sInstance.DaoJu多消道具 += 4;
              GetItem签到获取道具(get2);
              DontDestroy.Instance.daojuTextUpdate();
          });



    }

    public void BoFangAD广告单消()
    {
        GamePool.SpawnAS点击按钮声音();
        // Nothing happens when no reward ad is ready. When one is shown, the item is granted only
        // if the callback reports success, and it adds 1 rather than the 4 a purchase gives.
        if (DDAd.sInstance.RewardAdIsReady())
        {
            DDAd.sInstance.RewardAdShow((bool aSuccess) => {
                if (aSuccess == false)
                    return;

                GamePref.sInstance.DaoJu单消道具 += 1;
                GetItem签到获取道具(get3);
                DontDestroy.Instance.daojuTextUpdate();
            });
        }

    }

    public void BoFangAD广告多消()
    {
        GamePool.SpawnAS点击按钮声音();
        if (DDAd.sInstance.RewardAdIsReady())
        {
            DDAd.sInstance.RewardAdShow((bool aSuccess) => {
                if (aSuccess == false)
                    return;

               

                GamePref.sInstance.DaoJu多消道具 += 1;
                GetItem签到获取道具(get4);
                DontDestroy.Instance.daojuTextUpdate();
            });
        }
    }
    IEnumerator AdLook(int a)
    {
        yield return new WaitForSeconds(5f);
        if (a == 1)
        {
            GamePref.sInstance.DaoJu单消道具++;
        }
        else
        {
            GamePref.sInstance.DaoJu多消道具++;
        }
        DDLoadLevel.PopScene(1);
    }

    /// <summary>
    /// Parents the copy to the object named ShopPanel at local (66, 20), then tweens its world Y to
    /// 20/100 + 0.5 = 0.7 over 2 s; the 2 s Destroy removes it as the tween ends.
    /// </summary>
    public void GetItem签到获取道具(GameObject go)
    {
        GameObject itemPanel = GameObject.Find("ShopPanel");
        GameObject item = Instantiate(go) as GameObject;
        daojuitem.Add(item);
        item.transform.SetParent(itemPanel.transform);
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = new Vector3(66f, 20f, 0f);
        item.transform.DOMoveY(item.transform.localPosition.y / 100 + 0.5f, 2f);
        Destroy(item.gameObject, 2f);
    }
    /// <summary>
    /// Resets the click flag and IsDrag是否可以拖拽物体, slides the panel up to world Y 12.8, destroys the
    /// spawned copies, then pops the scene through UIMove.
    /// </summary>
    public void CloseBtn()
    {
        MainPanelButton.is是否能点击为了避免一块按下出错 = true;
        GamePool.SpawnAS点击按钮声音();
        GamePool.Kuang框进出();
        GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;

        pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);

        foreach (var tem in daojuitem)
        {
            if (tem != null) Destroy(tem.gameObject);
        }
        StartCoroutine(UIMove());



    }
    IEnumerator timer()
    {
        yield return new WaitForSeconds(2f);
    }
    IEnumerator UIMove()
    {

        // The 0.3 s wait is shorter than the 0.5 s slide, so the scene is popped mid-tween.
        yield return new WaitForSeconds(0.3f);
        DDLoadLevel.PopScene(1);
    }
}
